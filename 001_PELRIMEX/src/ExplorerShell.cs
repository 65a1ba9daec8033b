using System.Runtime.InteropServices;
using System;

public sealed class ExplorerShell {

	[DllImport("shell32.dll", EntryPoint = "ILCreateFromPathW", CharSet = CharSet.Auto)]
	private static extern IntPtr ILCreateFromPath(string String1);

	[DllImport("shell32.dll", EntryPoint = "SHOpenFolderAndSelectItems")]
	private static extern int SHOpenFolderAndSelectItems(IntPtr Int1, int Int2, IntPtr Int3, int Int4);

	[DllImport("shell32.dll", EntryPoint = "ILFree")]
	private static extern void ILFree(IntPtr Int1);

	[DllImport("user32.dll", EntryPoint = "GetWindowThreadProcessId")]
	private static extern uint GetWindowThreadProcessId(IntPtr Int1, out uint UInt1);

	public ExplorerShell() {
	}

	public static int GetProcessIdFromWindow(IntPtr hWnd) {
		GetWindowThreadProcessId(hWnd, out var p);
		return (int)p;
	}

	public static void RevealInExplorer(string path) {
		IntPtr num = ILCreateFromPath(path);
		if (num != IntPtr.Zero) {
			SHOpenFolderAndSelectItems(num, 0, IntPtr.Zero, 0);
			ILFree(num);
		}
	}
}
