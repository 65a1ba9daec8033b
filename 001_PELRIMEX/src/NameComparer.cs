using System.Collections.Generic;
using System.Runtime.InteropServices;

public sealed class NameComparer : IComparer<FileEntry> {

	[DllImport("shlwapi.dll", CharSet = CharSet.Unicode, ExactSpelling = true, EntryPoint = "StrCmpLogicalW")]
	private static extern int StrCmpLogicalW(string String1, string String2);

	public NameComparer() {
	}

	public int Compare(FileEntry x, FileEntry y) {
		return StrCmpLogicalW(x.FullPath(), y.FullPath());
	}
}
