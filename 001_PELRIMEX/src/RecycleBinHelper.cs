using System;
using System.Runtime.InteropServices;

public sealed class RecycleBinHelper
{
    [DllImport("shell32.dll", SetLastError = true)]
    private static extern int SHQueryRecycleBinW([In][MarshalAs(UnmanagedType.LPTStr)]string pszRootPath, ref RecordHeader pSHQueryRBInfo);

    public static bool QueryRecycleBin(string rootPath)
    {
        try
        {
            RecordHeader info = new RecordHeader();
            info.Tag = Marshal.SizeOf(info);
            return SHQueryRecycleBinW(rootPath, ref info) == 0;
        }
        catch
        {
            throw new Exception(Marshal.GetLastWin32Error().ToString());
        }
    }
}
