using System;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Runtime.InteropServices;

public sealed class FileAssociationRegistry {

	[DllImport("shell32.dll", EntryPoint = "SHChangeNotify", CharSet = CharSet.Auto, SetLastError = true)]
	private static extern void SHChangeNotify(uint UInt1, uint UInt2, IntPtr IntPtr1, IntPtr IntPtr2);

	[DllImport("Kernel32.dll", EntryPoint = "GetShortPathName", CharSet = CharSet.Auto)]
	private static extern uint GetShortPathName(string String1, [Out] StringBuilder StringBuilder1, uint UInt1);

	private static string GetShortPath(string path) {
		StringBuilder stringBuilder = new StringBuilder(1000);
		uint uInt = (uint)stringBuilder.Capacity;
		GetShortPathName(path, stringBuilder, uInt);
		return stringBuilder.ToString();
	}

	private static void DeleteKeyTree(RegistryKey parentKey, string keyName) {
		if (parentKey != null) {
			bool flag = false;
			RegistryKey val = parentKey.OpenSubKey(keyName, writable: true);
			if (val != null) {
				string[] subKeyNames = val.GetSubKeyNames();
				foreach (string subKeyName in subKeyNames) {
					DeleteKeyTree(val, subKeyName);
				}
				flag = true;
			}
			if (flag) {
				parentKey.DeleteSubKeyTree(keyName);
			}
		}
	}

	public static bool IsRegistered(string Fileutype, bool showmsg) {
		string executablePath = Application.ExecutablePath;
		string right = ResourceStrings.ResolveString(53112763) + Application.ProductName + Fileutype;
		try {
			RegistryKey val = Registry.CurrentUser;
			if (val == null) {
				return false;
			}
			RegistryKey val2 = val.OpenSubKey(ResourceStrings.ResolveString(53112396) + Fileutype);
			if (val2 != null) {
				RegistryKey val3 = val2.OpenSubKey(ResourceStrings.ResolveString(53112329));
				if (val3 != null) {
					string text = val3.GetValue(ResourceStrings.ResolveString(53112344)).ToString();
					if (!string.IsNullOrEmpty(text)) {
						return text == right;
					}
				}
			}
			RegistryKey val4 = val.OpenSubKey(ResourceStrings.ResolveString(53112367));
			if (val4 == null) {
				return false;
			}
			RegistryKey val5 = val4.OpenSubKey(Fileutype);
			if (val5 == null || val5.GetValue(string.Empty).ToString() != right) {
				return false;
			}
			RegistryKey val6 = val4.OpenSubKey(right);
			if (val6 == null) {
				return false;
			}
			RegistryKey val7 = val6.OpenSubKey(ResourceStrings.ResolveString(53112372));
			if (val7 == null) {
				return false;
			}
			return val7.GetValue(string.Empty, null).ToString().Equals(GetShortPath(executablePath) + ResourceStrings.ResolveString(53112543), StringComparison.OrdinalIgnoreCase);
		}
		catch (Exception ex) {
			if (showmsg) {
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
		return false;
	}

	public static bool Register(string Fileutype, string description, string openwith) {
		string executablePath = Application.ExecutablePath;
		string text = ResourceStrings.ResolveString(53112763) + Application.ProductName + Fileutype;
		try {
			RegistryKey val = Registry.CurrentUser;
			RegistryKey val2 = val.OpenSubKey(ResourceStrings.ResolveString(53112367), writable: true);
			RegistryKey val3 = val2.CreateSubKey(Fileutype);
			val3.SetValue(string.Empty, text);
			RegistryKey val4 = val2.CreateSubKey(text);
			val4.SetValue(string.Empty, description);
			if (openwith == null) {
				DeleteKeyTree(val4, ResourceStrings.ResolveString(53112531));
			}
			else {
				RegistryKey val5 = val4.CreateSubKey(ResourceStrings.ResolveString(53112531));
				val5.SetValue(string.Empty, GetShortPath(openwith));
			}
			RegistryKey val6 = val4.CreateSubKey(ResourceStrings.ResolveString(53112372));
			val6.SetValue(string.Empty, GetShortPath(executablePath) + ResourceStrings.ResolveString(53112543));
			RegistryKey val7 = val.OpenSubKey(ResourceStrings.ResolveString(53112396) + Fileutype, writable: true);
			if (val7 != null) {
				val7.DeleteSubKey(ResourceStrings.ResolveString(53112329), throwOnMissingSubKey: false);
			}
			SHChangeNotify(134217728u, 0u, IntPtr.Zero, IntPtr.Zero);
		}
		catch (Exception ex) {
			MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			return false;
		}
		return true;
	}

	public static bool Unregister(string Fileutype, bool showmsg) {
		string text = Application.ExecutablePath;
		string name = ResourceStrings.ResolveString(53112763) + Application.ProductName + Fileutype;
		try {
			RegistryKey val = Registry.CurrentUser;
			if (val == null) {
				return false;
			}
			RegistryKey val2 = val.OpenSubKey(ResourceStrings.ResolveString(53112367), writable: true);
			if (val2 == null) {
				return false;
			}
			DeleteKeyTree(val2, name);
			RegistryKey val3 = val.OpenSubKey(ResourceStrings.ResolveString(53112396) + Fileutype, writable: true);
			if (val3 != null) {
				val3.DeleteSubKey(ResourceStrings.ResolveString(53112329), throwOnMissingSubKey: false);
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
