/*
 * Orders file entries by name in the shell's natural order, which compares digit runs by value, so
 * name2 precedes name10.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

public sealed class NameComparer : IComparer<FileEntry> {

	[DllImport("shlwapi.dll", CharSet = CharSet.Unicode, ExactSpelling = true, EntryPoint = "StrCmpLogicalW")]
	private static extern int StrCmpLogicalW(string psz1, string psz2);

	public int Compare(FileEntry x, FileEntry y) {
		return StrCmpLogicalW(x.Name(), y.Name());
	}
}
