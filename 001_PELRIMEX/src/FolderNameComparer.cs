using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

public sealed class FolderNameComparer : IComparer<FileEntry> {

	[DllImport("shlwapi.dll", CharSet = CharSet.Unicode, ExactSpelling = true, EntryPoint = "StrCmpLogicalW")]
	private static extern int StrCmpLogicalW(string String1, string String2);

	public FolderNameComparer() {
	}

	public int Compare(FileEntry x, FileEntry y) {
		int num = string.Compare(x.Directory(), y.Directory(), StringComparison.OrdinalIgnoreCase);
		if (num == 0) {
			return StrCmpLogicalW(x.FullPath(), y.FullPath());
		}
		return num;
	}
}
