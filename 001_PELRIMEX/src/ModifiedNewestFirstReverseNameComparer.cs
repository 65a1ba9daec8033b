using System.Collections.Generic;
using System.Runtime.InteropServices;

public sealed class ModifiedNewestFirstReverseNameComparer : IComparer<FileEntry> {

	[DllImport("shlwapi.dll", CharSet = CharSet.Unicode, ExactSpelling = true, EntryPoint = "StrCmpLogicalW")]
	private static extern int StrCmpLogicalW(string String1, string String2);

	public ModifiedNewestFirstReverseNameComparer() {
	}

	public int Compare(FileEntry x, FileEntry y) {
		if (x.Modified() > y.Modified()) {
			return -1;
		}
		if (y.Modified() > x.Modified()) {
			return 1;
		}
		return StrCmpLogicalW(y.FullPath(), x.FullPath());
	}
}
