using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.InteropServices;

namespace PELRIMEX.Compare
{
	/// <summary>
    /// Provides a method to compare two picture date takens.
    /// </summary>
    public sealed class PictureDateTakenAscendingComparer : IComparer<PictureInfo>
    {
        [DllImport("shlwapi.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
        static extern int StrCmpLogicalW(String x, String y);

        /// <summary>
        /// Compares based on Date Taken (earliest date first. Name is sub ordering.x2>x1.jpg).
        /// </summary>
        /// <param name="x">A PictureInfo object.</param>
        /// <param name="y">A PictureInfo object.</param>
        public int Compare(PictureInfo x, PictureInfo y)
        {
            // Uses PictureInfo.Date, the same value the Date comparers use. Ties sort by logical
            // name order, so x2 comes before x10.
            if (x.Date > y.Date) return 1;
            if (x.Date < y.Date) return -1;
            return StrCmpLogicalW(x.Name, y.Name);
        }
    }
}
