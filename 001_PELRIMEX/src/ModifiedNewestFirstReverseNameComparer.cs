/*
 * Orders file entries by date with the newest first. Entries with equal dates are ordered by name
 * in reverse natural order, from Z to A.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

public sealed class ModifiedNewestFirstReverseNameComparer : IComparer<FileEntry> {

	[DllImport("shlwapi.dll", CharSet = CharSet.Unicode, ExactSpelling = true, EntryPoint = "StrCmpLogicalW")]
	private static extern int StrCmpLogicalW(string psz1, string psz2);

	public int Compare(FileEntry x, FileEntry y) {
		if (x.Date() > y.Date()) {
			return -1;
		}
		if (y.Date() > x.Date()) {
			return 1;
		}
		return StrCmpLogicalW(y.Name(), x.Name());
	}
}
