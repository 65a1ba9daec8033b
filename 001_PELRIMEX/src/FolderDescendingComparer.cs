using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

public sealed class FolderDescendingComparer : IComparer<FileEntry> {

	[DllImport("shlwapi.dll", CharSet = CharSet.Unicode, ExactSpelling = true, EntryPoint = "StrCmpLogicalW")]
	private static extern int StrCmpLogicalW(string String1, string String2);

	public FolderDescendingComparer() {
	}

	public int Compare(FileEntry x, FileEntry y) {
		int num = string.Compare(y.Directory(), x.Directory(), StringComparison.OrdinalIgnoreCase);
		if (num == 0) {
			return StrCmpLogicalW(y.FullPath(), x.FullPath());
		}
		return num;
	}
}
