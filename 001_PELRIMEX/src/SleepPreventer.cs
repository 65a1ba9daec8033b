/*
 * Sets the calling thread's execution state through SetThreadExecutionState to keep the system,
 * and optionally the display, awake. SetKeepAwake adds the continuous flag to the required flags,
 * so the state holds until ClearExecutionState sends the continuous flag alone.
 */
using System.Windows.Forms;
using System.Runtime.InteropServices;

public static class SleepPreventer {

	[DllImport("kernel32.dll", EntryPoint = "SetThreadExecutionState", CharSet = CharSet.Auto, SetLastError = true)]
	private static extern int SetThreadExecutionState(uint esFlags);

	private static uint continuousFlag;

	private static uint systemRequiredFlag;

	private static uint displayRequiredFlag;

	static SleepPreventer() {
		continuousFlag = 2147483648u;
		systemRequiredFlag = 1u;
		displayRequiredFlag = 2u;
	}

	public static void SetKeepAwake(bool includingMonitor) {
		if (includingMonitor) {
			// A zero return means the call failed, and a resource message is shown in that case.
			if (SetThreadExecutionState(continuousFlag | systemRequiredFlag | displayRequiredFlag) == 0) {
				MessageBox.Show(ResourceStrings.ResolveString(53112598), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}
		else if (SetThreadExecutionState(continuousFlag | systemRequiredFlag) == 0) {
			MessageBox.Show(ResourceStrings.ResolveString(53112598), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}
	}

	public static void ClearExecutionState() {
		SetThreadExecutionState(continuousFlag);
	}

	public static void RequireSystem() {
		// Sent without the continuous flag, so this request is not kept in place the way
		// SetKeepAwake's is.
		SetThreadExecutionState(systemRequiredFlag);
	}
}
