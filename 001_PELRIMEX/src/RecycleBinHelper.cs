using System;
using System.Runtime.InteropServices;
using PELRIMEX.API;

public sealed class RecycleBinHelper
{
    [DllImport("shell32.dll", SetLastError = true)]
    private static extern int SHQueryRecycleBinW([In][MarshalAs(UnmanagedType.LPTStr)]string pszRootPath, ref SHQUERYRBINFO pSHQueryRBInfo);

    public static bool QueryRecycleBin(string rootPath)
    {
        try
        {
            SHQUERYRBINFO info = new SHQUERYRBINFO();
            // The API checks cbSize, so it is set before the call.
            info.cbSize = Marshal.SizeOf(info);
            // True only when the call returns 0.
            return SHQueryRecycleBinW(rootPath, ref info) == 0;
        }
        catch
        {
            throw new Exception(Marshal.GetLastWin32Error().ToString());
        }
    }
}
