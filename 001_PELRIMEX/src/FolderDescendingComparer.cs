/*
 * Orders file entries by extension from Z to A, ignoring case. Entries with the same extension are
 * ordered by name in reverse natural order, so name10 comes before name2.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

public sealed class FolderDescendingComparer : IComparer<FileEntry> {

	[DllImport("shlwapi.dll", CharSet = CharSet.Unicode, ExactSpelling = true, EntryPoint = "StrCmpLogicalW")]
	private static extern int StrCmpLogicalW(string psz1, string psz2);

	public int Compare(FileEntry x, FileEntry y) {
		int typeOrder = string.Compare(y.Extension(), x.Extension(), StringComparison.OrdinalIgnoreCase);
		if (typeOrder == 0) {
			return StrCmpLogicalW(y.Name(), x.Name());
		}
		return typeOrder;
	}
}
