/*
 * Reads and writes a value under a resource-named key in either the current user or the local
 * machine hive. The value is named after the product and holds the executable path.
 * IsStartupEnabled is true only when that value equals the current executable path exactly. Both
 * methods return false on any failure, including a missing key.
 */
using Microsoft.Win32;
using System.Windows.Forms;

public sealed class StartupRegistration {

	public static bool IsStartupEnabled(bool atcurrentusr) {
		try {
			RegistryKey key = ((!atcurrentusr) ? Registry.LocalMachine.OpenSubKey(ResourceStrings.ResolveString(53112218), writable: false) : Registry.CurrentUser.OpenSubKey(ResourceStrings.ResolveString(53112218), writable: false));
			string text = (string)key.GetValue(Application.ProductName + ResourceStrings.ResolveString(53111878));
			key.Close();
			if (text != null && text == Application.ExecutablePath) {
				return true;
			}
			return false;
		}
		catch {
			return false;
		}
	}

	public static bool SetStartupEnabled(bool atcurrentusr, bool enable) {
		try {
			RegistryKey key = ((!atcurrentusr) ? Registry.LocalMachine.OpenSubKey(ResourceStrings.ResolveString(53112218), writable: true) : Registry.CurrentUser.OpenSubKey(ResourceStrings.ResolveString(53112218), writable: true));
			if (enable) {
				// Enabling overwrites any earlier value, so a moved executable gets its new path
				// recorded.
				key.SetValue(Application.ProductName + ResourceStrings.ResolveString(53111878), Application.ExecutablePath);
				key.Close();
				return true;
			}
			string text = Application.ProductName + ResourceStrings.ResolveString(53111878);
			// The value is deleted only if it is present; disabling when it is already absent
			// still returns true.
			if (key.GetValue(text) != null) {
				key.DeleteValue(text, throwOnMissingValue: false);
			}
			key.Close();
			return true;
		}
		catch {
			return false;
		}
	}
}
