/*
 * Wraps native shell and window calls: one opens an Explorer window with a given path selected,
 * and one looks up the process that owns a window handle.
 */
using System.Runtime.InteropServices;
using System;

public sealed class ExplorerShell {

	[DllImport("shell32.dll", EntryPoint = "ILCreateFromPathW", CharSet = CharSet.Auto)]
	private static extern IntPtr ILCreateFromPath(string pszPath);

	[DllImport("shell32.dll", EntryPoint = "SHOpenFolderAndSelectItems")]
	private static extern int SHOpenFolderAndSelectItems(IntPtr pidlFolder, int cidl, IntPtr apidl, int dwFlags);

	[DllImport("shell32.dll", EntryPoint = "ILFree")]
	private static extern void ILFree(IntPtr pidl);

	[DllImport("user32.dll", EntryPoint = "GetWindowThreadProcessId")]
	private static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint lpdwProcessId);

	public static int GetProcessIdFromWindow(IntPtr hWnd) {
		// The thread id returned by the call is dropped; only the owning process id is used.
		GetWindowThreadProcessId(hWnd, out var processId);
		return (int)processId;
	}

	public static void RevealInExplorer(string path) {
		// A zero item list means the path could not be turned into a shell item, so nothing opens;
		// a valid list is freed after use.
		IntPtr pidl = ILCreateFromPath(path);
		if (pidl != IntPtr.Zero) {
			SHOpenFolderAndSelectItems(pidl, 0, IntPtr.Zero, 0);
			ILFree(pidl);
		}
	}
}
