using System.Collections.Generic;
using System.Runtime.InteropServices;

public sealed class DateAscendComparer : IComparer<FileEntry>
{
	[DllImport("shlwapi.dll", ExactSpelling = true, CharSet = CharSet.Unicode)]
	static extern int StrCmpLogicalW(string psz1, string psz2);

	public int Compare(FileEntry x, FileEntry y)
	{
		int result;
		if (x.Modified() > y.Modified())
		{
			result = 1;
		}
		else if (y.Modified() > x.Modified())
		{
			result = -1;
		}
		else
		{
			result = StrCmpLogicalW(x.FullPath(), y.FullPath());
		}
		return result;
	}
}
