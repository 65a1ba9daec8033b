/*
 * Registers, checks and removes a per-user file association that points a file extension at this
 * executable. Register, IsRegistered and Unregister all build the ProgID the same way, from a
 * resource prefix, the product name and the extension, so they refer to the same keys. Register
 * writes the extension and ProgID keys under the user's classes key and sets the icon and command.
 * It then drops the per-user choice key and notifies the shell. IsRegistered checks the user
 * choice first and then the classes keys.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Runtime.InteropServices;

public sealed class FileAssociationRegistry {

	[DllImport("shell32.dll", EntryPoint = "SHChangeNotify", CharSet = CharSet.Auto, SetLastError = true)]
	private static extern void SHChangeNotify(uint wEventId, uint uFlags, IntPtr dwItem1, IntPtr dwItem2);

	[DllImport("Kernel32.dll", EntryPoint = "GetShortPathName", CharSet = CharSet.Auto)]
	private static extern uint GetShortPathName(string lpszLongPath, [Out] StringBuilder lpszShortPath, uint cchBuffer);

	/// <summary>
	/// Returns the short form of a path, using a 1000-character buffer. Register stores the
	/// executable and icon paths in this form, so IsRegistered must compare against the same form.
	/// </summary>
	private static string GetShortPath(string path) {
		StringBuilder stringBuilder = new StringBuilder(1000);
		GetShortPathName(path, stringBuilder, (uint)stringBuilder.Capacity);
		return stringBuilder.ToString();
	}

	/// <summary>
	/// Removes a subkey and everything beneath it, children first by recursion; nothing happens
	/// when the parent is null or the key is missing.
	/// </summary>
	private static void DeleteKeyTree(RegistryKey parentKey, string keyName) {
		if (parentKey != null) {
			bool exists = false;
			RegistryKey key = parentKey.OpenSubKey(keyName, writable: true);
			if (key != null) {
				string[] subKeyNames = key.GetSubKeyNames();
				foreach (string subKeyName in subKeyNames) {
					DeleteKeyTree(key, subKeyName);
				}
				exists = true;
			}
			if (exists) {
				parentKey.DeleteSubKeyTree(keyName);
			}
		}
	}

	public static bool IsRegistered(string fileType, bool showmsg) {
		string executablePath = Application.ExecutablePath;
		string progId = ResourceStrings.ResolveString(53112763) + Application.ProductName + fileType;
		try {
			RegistryKey userKey = Registry.CurrentUser;
			if (userKey == null) {
				return false;
			}
			RegistryKey fileExtsKey = userKey.OpenSubKey(ResourceStrings.ResolveString(53112396) + fileType);
			if (fileExtsKey != null) {
				RegistryKey userChoiceKey = fileExtsKey.OpenSubKey(ResourceStrings.ResolveString(53112329));
				if (userChoiceKey != null) {
					// A non-empty user choice decides the answer on its own, even when the classes
					// keys say otherwise; an empty one falls through to the classes check.
					string userChoice = userChoiceKey.GetValue(ResourceStrings.ResolveString(53112344)).ToString();
					if (!string.IsNullOrEmpty(userChoice)) {
						return userChoice == progId;
					}
				}
			}
			RegistryKey classesKey = userKey.OpenSubKey(ResourceStrings.ResolveString(53112367));
			if (classesKey == null) {
				return false;
			}
			RegistryKey typeKey = classesKey.OpenSubKey(fileType);
			// The extension key's default value must name this program's ProgID, or the
			// association belongs to something else.
			if (typeKey == null || typeKey.GetValue(string.Empty).ToString() != progId) {
				return false;
			}
			RegistryKey progIdKey = classesKey.OpenSubKey(progId);
			if (progIdKey == null) {
				return false;
			}
			RegistryKey commandKey = progIdKey.OpenSubKey(ResourceStrings.ResolveString(53112372));
			if (commandKey == null) {
				return false;
			}
			// The command must equal the short executable path plus the resource suffix, ignoring
			// case, exactly as Register writes it.
			return commandKey.GetValue(string.Empty, null).ToString().Equals(GetShortPath(executablePath) + ResourceStrings.ResolveString(53112543), StringComparison.OrdinalIgnoreCase);
		}
		catch (Exception ex) {
			if (showmsg) {
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
		return false;
	}

	public static bool Register(string fileType, string description, string iconPath) {
		string executablePath = Application.ExecutablePath;
		string progId = ResourceStrings.ResolveString(53112763) + Application.ProductName + fileType;
		try {
			RegistryKey userKey = Registry.CurrentUser;
			RegistryKey classesKey = userKey.OpenSubKey(ResourceStrings.ResolveString(53112367), writable: true);
			RegistryKey typeKey = classesKey.CreateSubKey(fileType);
			typeKey.SetValue(string.Empty, progId);
			RegistryKey progIdKey = classesKey.CreateSubKey(progId);
			progIdKey.SetValue(string.Empty, description);
			// A null icon path deletes any existing icon key rather than leaving an old icon in
			// place.
			if (iconPath == null) {
				DeleteKeyTree(progIdKey, ResourceStrings.ResolveString(53112531));
			}
			else {
				RegistryKey iconKey = progIdKey.CreateSubKey(ResourceStrings.ResolveString(53112531));
				iconKey.SetValue(string.Empty, GetShortPath(iconPath));
			}
			RegistryKey commandKey = progIdKey.CreateSubKey(ResourceStrings.ResolveString(53112372));
			commandKey.SetValue(string.Empty, GetShortPath(executablePath) + ResourceStrings.ResolveString(53112543));
			// Removing the user choice key lets the classes entry written above take effect; a
			// missing key is ignored.
			RegistryKey fileExtsKey = userKey.OpenSubKey(ResourceStrings.ResolveString(53112396) + fileType, writable: true);
			if (fileExtsKey != null) {
				fileExtsKey.DeleteSubKey(ResourceStrings.ResolveString(53112329), throwOnMissingSubKey: false);
			}
			SHChangeNotify(134217728u, 0u, IntPtr.Zero, IntPtr.Zero);
		}
		catch (Exception ex) {
			// Unlike IsRegistered and Unregister, this method always shows a message box on
			// failure.
			MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			return false;
		}
		return true;
	}

	public static bool Unregister(string fileType, bool showmsg) {
		string progId = ResourceStrings.ResolveString(53112763) + Application.ProductName + fileType;
		try {
			RegistryKey userKey = Registry.CurrentUser;
			if (userKey == null) {
				return false;
			}
			RegistryKey classesKey = userKey.OpenSubKey(ResourceStrings.ResolveString(53112367), writable: true);
			if (classesKey == null) {
				return false;
			}
			// Unregister removes only the ProgID tree and the user choice, and leaves the
			// extension key itself in place.
			DeleteKeyTree(classesKey, progId);
			RegistryKey fileExtsKey = userKey.OpenSubKey(ResourceStrings.ResolveString(53112396) + fileType, writable: true);
			if (fileExtsKey != null) {
				fileExtsKey.DeleteSubKey(ResourceStrings.ResolveString(53112329), throwOnMissingSubKey: false);
			}
			SHChangeNotify(134217728u, 0u, IntPtr.Zero, IntPtr.Zero);
			return true;
		}
		catch (Exception ex) {
			if (showmsg) {
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
		return false;
	}
}
