using System.Collections.Generic;
using System.Runtime.InteropServices;

public sealed class ModifiedNewestFirstNameComparer : IComparer<FileEntry> {

	[DllImport("shlwapi.dll", CharSet = CharSet.Unicode, ExactSpelling = true, EntryPoint = "StrCmpLogicalW")]
	private static extern int StrCmpLogicalW(string String1, string String2);

	public ModifiedNewestFirstNameComparer() {
	}

	public int Compare(FileEntry x, FileEntry y) {
		if (x.Modified() > y.Modified()) {
			return -1;
		}
		if (x.Modified() < y.Modified()) {
			return 1;
		}
		return StrCmpLogicalW(x.FullPath(), y.FullPath());
	}
}
