/*
 * Maps the major and minor numbers of Environment.OSVersion to a WindowsVersion value, e.g. 6.1
 * gives Windows7 and 5.1 gives WindowsXP. Major 10 gives Windows10 whatever the minor is, and any
 * other combination gives Unknown.
 */
using System;

public sealed class WindowsVersionDetector {

	public static WindowsVersion GetWindowsVersion() {
		switch (Environment.OSVersion.Version.Major) {
			case 6: {
				int minor = Environment.OSVersion.Version.Minor;
				if (minor == 3) {
					return WindowsVersion.Windows81;
				}
				if (minor == 2) {
					return WindowsVersion.Windows8;
				}
				if (minor == 1) {
					return WindowsVersion.Windows7;
				}
				if (minor == 0) {
					return WindowsVersion.WindowsVista;
				}
				break;
			}
			case 5: {
				int minor = Environment.OSVersion.Version.Minor;
				if (minor == 1) {
					return WindowsVersion.WindowsXP;
				}
				if (minor == 2) {
					return WindowsVersion.WindowsServer2003;
				}
				if (minor == 0) {
					return WindowsVersion.Windows2000;
				}
				break;
			}
		}
		// Unmatched 5.x and 6.x minors also reach this point, and they return Unknown.
		if (Environment.OSVersion.Version.Major == 10) {
			return WindowsVersion.Windows10;
		}
		return WindowsVersion.Unknown;
	}

	public enum WindowsVersion {
		Unknown,
		Windows2000,
		WindowsXP,
		WindowsServer2003,
		WindowsVista,
		Windows7,
		Windows8,
		Windows81,
		Windows10
	}
}
