using Microsoft.Win32; 
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

public sealed class WallpaperHelper
{
    [DllImport("user32.dll", CharSet = CharSet.Auto)]
    private static extern int SystemParametersInfo(uint uAction, uint uParam, string lpvParam, uint fuWinIni);

    public static void ApplyWallpaperStyle(string path, WallpaperStyle style)
    {
        try
        {
            // The registry values are written before the SystemParametersInfo call so the newly
            // applied wallpaper uses this style. A style outside the enum writes nothing and keeps
            // the current one.
            using (RegistryKey registryKey = Registry.CurrentUser.OpenSubKey("Control Panel\\Desktop", true))
            {
                switch (style)
                {
                    case WallpaperStyle.Center:
                        registryKey.SetValue("WallpaperStyle", "0");
                        registryKey.SetValue("TileWallpaper", "0");
                        break;
                    case WallpaperStyle.Tile:
                        registryKey.SetValue("WallpaperStyle", "0");
                        registryKey.SetValue("TileWallpaper", "1");
                        break;
                    case WallpaperStyle.Stretch:
                        registryKey.SetValue("WallpaperStyle", "2");
                        registryKey.SetValue("TileWallpaper", "0");
                        break;
                    case WallpaperStyle.Fit:
                        registryKey.SetValue("WallpaperStyle", "6");
                        registryKey.SetValue("TileWallpaper", "0");
                        break;
                    case WallpaperStyle.Fill:
                        registryKey.SetValue("WallpaperStyle", "10");
                        registryKey.SetValue("TileWallpaper", "0");
                        break;
                }
            }
            // Action 20 sets the desktop wallpaper to path. Flags 3 write the setting to the user
            // profile and broadcast the change so the desktop redraws.
            SystemParametersInfo(20u, 0u, path, 3u);
        }
        catch (Exception ex)
        {
            // Any failure, including a registry key that cannot be opened, is shown to the user
            // and not rethrown.
            MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
    }

    public enum WallpaperStyle
    {
        Center,
        Tile,
        Stretch,
        Fit,
        Fill
    }
}
