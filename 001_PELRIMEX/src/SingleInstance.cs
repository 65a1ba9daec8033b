using System.Diagnostics;
using System.Windows.Forms;

public static class SingleInstance {

	public static void ForceForeground() {
		if (ExplorerShell.GetProcessIdFromWindow(Startup.GetForegroundWindow()) != Process.GetCurrentProcess().Id) {
			foreach (Form form in Application.OpenForms) {
				if (form is ImageViewer) {
					form.TopMost = true;
					form.TopMost = false;
				}
			}
		}
	}
}
