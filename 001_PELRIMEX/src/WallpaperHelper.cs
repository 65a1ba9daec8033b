using Microsoft.Win32; 
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

public sealed partial class WallpaperHelper
{
    [DllImport("user32.dll", CharSet = CharSet.Auto)]
    private static extern int SystemParametersInfo(uint uAction, uint uParam, string lpvParam, uint fuWinIni);

    public static void ApplyWallpaperStyle(string path, WallpaperHelper.TransferAction style)
    {
        try
        {
            using (RegistryKey registryKey = Registry.CurrentUser.OpenSubKey("Control Panel\\Desktop", true))
            {
                switch (style)
                {
                    case WallpaperHelper.TransferAction.Center:
                        registryKey.SetValue("WallpaperStyle", "0");
                        registryKey.SetValue("TileWallpaper", "0");
                        break;
                    case WallpaperHelper.TransferAction.Tile:
                        registryKey.SetValue("WallpaperStyle", "0");
                        registryKey.SetValue("TileWallpaper", "1");
                        break;
                    case WallpaperHelper.TransferAction.Stretch:
                        registryKey.SetValue("WallpaperStyle", "2");
                        registryKey.SetValue("TileWallpaper", "0");
                        break;
                    case WallpaperHelper.TransferAction.Fit:
                        registryKey.SetValue("WallpaperStyle", "6");
                        registryKey.SetValue("TileWallpaper", "0");
                        break;
                    case WallpaperHelper.TransferAction.Fill:
                        registryKey.SetValue("WallpaperStyle", "10");
                        registryKey.SetValue("TileWallpaper", "0");
                        break;
                }
            }
            SystemParametersInfo(20u, 0u, path, 3u);
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
    }

    public enum TransferAction
    {
        Center,
        Tile,
        Stretch,
        Fit,
        Fill
    }
}
