/*
 * Passes resource-defined addresses to Process.Start, so the system's default handler opens them.
 * Each method catches any failure and shows its message only when showmsg is true.
 */
using System;
using System.Windows.Forms;

public sealed class BrowserLauncher {

	public static void OpenDefaultPage(bool showmsg) {
		try {
			System.Diagnostics.Process.Start(ResourceStrings.ResolveString(53112573));
		}
		catch (Exception ex) {
			if (showmsg) {
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}
	}

	public static void OpenUrl(string str, bool showmsg) {
		try {
			// The argument is appended to a fixed resource prefix, so callers pass only the tail
			// of the address.
			System.Diagnostics.Process.Start(ResourceStrings.ResolveString(53112472) + str);
		}
		catch (Exception ex) {
			if (showmsg) {
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}
	}

	public static void OpenHelpPage(bool showmsg) {
		try {
			System.Diagnostics.Process.Start(ResourceStrings.ResolveString(53112494));
		}
		catch (Exception ex) {
			if (showmsg) {
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}
	}

	public static void OpenSupportPage(bool showmsg) {
		try {
			System.Diagnostics.Process.Start(ResourceStrings.ResolveString(53112136));
		}
		catch (Exception ex) {
			// For the support page, the exception message is wrapped in extra resource text before
			// it is shown.
			string text = ResourceStrings.ResolveString(53112186) + Environment.NewLine + ex.Message + Environment.NewLine + Environment.NewLine + ResourceStrings.ResolveString(53112124) + Environment.NewLine + ResourceStrings.ResolveString(53112273);
			if (showmsg) {
				MessageBox.Show(text, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}
	}
}
