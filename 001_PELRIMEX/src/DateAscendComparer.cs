/*
 * Orders file entries by Date, earliest first. Equal dates fall back to the shell's logical name
 * comparison, where digit runs compare by value, so "img2" precedes "img10".
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

public sealed class DateAscendComparer : IComparer<FileEntry>
{
	[DllImport("shlwapi.dll", ExactSpelling = true, CharSet = CharSet.Unicode)]
	static extern int StrCmpLogicalW(string psz1, string psz2);

	public int Compare(FileEntry x, FileEntry y)
	{
		int result;
		if (x.Date() > y.Date())
		{
			result = 1;
		}
		else if (y.Date() > x.Date())
		{
			result = -1;
		}
		else
		{
			result = StrCmpLogicalW(x.Name(), y.Name());
		}
		return result;
	}
}
