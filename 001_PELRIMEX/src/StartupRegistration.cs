using Microsoft.Win32;
using System.Windows.Forms;

public sealed class StartupRegistration {

	public static bool IsStartupEnabled(bool atcurrentusr) {
		try {
			RegistryKey val = ((!atcurrentusr) ? Registry.LocalMachine.OpenSubKey(ResourceStrings.ResolveString(53112218), writable: false) : Registry.CurrentUser.OpenSubKey(ResourceStrings.ResolveString(53112218), writable: false));
			string text = (string)val.GetValue(Application.ProductName + ResourceStrings.ResolveString(53111878));
			val.Close();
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
			RegistryKey val = ((!atcurrentusr) ? Registry.LocalMachine.OpenSubKey(ResourceStrings.ResolveString(53112218), writable: true) : Registry.CurrentUser.OpenSubKey(ResourceStrings.ResolveString(53112218), writable: true));
			if (enable) {
				val.SetValue(Application.ProductName + ResourceStrings.ResolveString(53111878), Application.ExecutablePath);
				val.Close();
				return true;
			}
			string text = Application.ProductName + ResourceStrings.ResolveString(53111878);
			if (val.GetValue(text) != null) {
				val.DeleteValue(text, throwOnMissingValue: false);
			}
			val.Close();
			return true;
		}
		catch {
			return false;
		}
	}
}
