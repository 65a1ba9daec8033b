using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.InteropServices;

namespace PELRIMEX.Compare
{
	/// <summary>
    /// Provides a method to compare two picture names.
    /// </summary>
    public sealed class PictureNameAscendingComparer : IComparer<PictureInfo>
    {
        [DllImport("shlwapi.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
        static extern int StrCmpLogicalW(String x, String y);

        /// <summary>
        /// Compares based on name (x10 > x9).
        /// </summary>
        /// <param name="x">A PictureInfo object.</param>
        /// <param name="y">A PictureInfo object.</param>
        public int Compare(PictureInfo x, PictureInfo y)
        {
            // Digit runs compare as numbers, so x9 sorts before x10. Neither argument may be null.
            return StrCmpLogicalW(x.Name, y.Name);
        }
    }
}
