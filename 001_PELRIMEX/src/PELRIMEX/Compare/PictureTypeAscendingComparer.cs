using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.InteropServices;

namespace PELRIMEX.Compare
{
	/// <summary>
    /// Provides a method to compare two picture types.
    /// </summary>
    public sealed class PictureTypeAscendingComparer : IComparer<PictureInfo>
    {
        [DllImport("shlwapi.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
        static extern int StrCmpLogicalW(String x, String y);

        /// <summary>
        /// Compares based on File Type (jpg before png. Name is sub ordering).
        /// </summary>
        /// <param name="x">A PictureInfo object.</param>
        /// <param name="y">A PictureInfo object.</param>
        public int Compare(PictureInfo x, PictureInfo y)
        {
            int compRes;

            // Ordinal and case-insensitive, so "JPG" and "jpg" tie and fall back to logical name
            // order. A null Type sorts before any string.
            compRes = string.Compare(x.Type, y.Type, StringComparison.OrdinalIgnoreCase);

            if (compRes == 0)
                return StrCmpLogicalW(x.Name, y.Name);

            return compRes;
        }
    }
}
