using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.InteropServices;

namespace PELRIMEX.Compare
{
	/// <summary>
    /// Provides a method to compare two picture sizes.
    /// </summary>
    public sealed class PictureSizeDescendingComparer : IComparer<PictureInfo>
    {
        [DllImport("shlwapi.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
        static extern int StrCmpLogicalW(String x, String y);

        /// <summary>
        /// Comparesbased on Size (larger file first. Name is sub ordering.x2>x1.jpg).
        /// </summary>
        /// <param name="x">A PictureInfo object.</param>
        /// <param name="y">A PictureInfo object.</param>
        public int Compare(PictureInfo x, PictureInfo y)
        {
            // Larger Size first. Ties compare names with the arguments swapped, so names are also
            // descending.
            if (x.Size > y.Size) return -1;
            if (y.Size > x.Size) return 1;
            return StrCmpLogicalW(y.Name, x.Name);
        }
    }
}
