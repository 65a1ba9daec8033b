using System;
using System.Drawing;
using System.Windows.Forms;

namespace PELRIMEX
{
    /// <summary>
    /// Provides members that information related with the environment.
    /// </summary>
    public sealed class Env
    {
        /// <summary>
        /// The comments give the major.minor version each value maps to.
        /// </summary>
        public enum OSVersion
        {
            Win2000, // 5.0
            Xp, // 5.1
            Xp64, // 5.2
            Vista, // 6.0
            Seven, // 6.1
            Eight, // 6.2
            EightPointOne, // 6.3
            Ten, // 10.0

            Unknown, // Pre 2000 or something else.
        }

        /// <summary>
        /// Gets the version of the operating system.
        /// </summary>
        public static OSVersion GetVersion
        {
            get
            {
                // On Windows 8.1 and later the reported version depends on the application
                // manifest, so without a matching manifest it can read as 6.2.
                int majorVer = Environment.OSVersion.Version.Major;
                int minorVer = Environment.OSVersion.Version.Minor;
                switch (majorVer)
                {
                    case 10:
                        return OSVersion.Ten;
                    case 6:
                        switch (minorVer)
                        {
                            case 3: return OSVersion.EightPointOne;
                            case 2: return OSVersion.Eight;
                            case 1: return OSVersion.Seven;
                            case 0: return OSVersion.Vista;
                        }
                        // An unlisted minor version, such as 6.4, falls through to Unknown, as
                        // does any unlisted major version.
                        break;
                    case 5:
                        switch (minorVer)
                        {
                            case 2: return OSVersion.Xp64;
                            case 1: return OSVersion.Xp;
                            case 0: return OSVersion.Win2000;
                        }
                        break;
                }
                return OSVersion.Unknown;
            }
        }

        /// <summary>
        /// Gets a font with specified size and style if the font family name is installed on the computer. 
        /// Otherwise, gets the Message Box Font with Plain style.
        /// </summary>
        /// <param name="fontFamilyName">Name of font family to get.</param>
        /// <param name="sizeInPoints">Size in points of the font to get.</param>
        /// <param name="fontStyle">Style of font to get.</param>
        /// <returns>A font with specified size and style if the font family name is installed on the computer. Otherwise, gets the Message Box Font with Plain style.</returns>
        public static Font TryGetFont(string fontFamilyName, float sizeInPoints, FontStyle fontStyle)
        {
            try
            {
                // A family that is not installed throws ArgumentException, which is caught here.
                // The fallback ignores both sizeInPoints and fontStyle.
                using (FontFamily t = new FontFamily(fontFamilyName))
                    if (t.IsStyleAvailable(fontStyle))
                        return new Font(fontFamilyName, sizeInPoints, fontStyle);
            }
            catch { }

            return SystemFonts.MessageBoxFont;
        }

        /// <summary>
        /// Gets a font with bold style if the font family name is installed on the computer. 
        /// Otherwise, gets the Message Box Font with bold style.
        /// </summary>
        /// <param name="fontFamilyName">Name of font family to get.</param>
        /// <param name="sizeInPoints">Size in points of the font to get.</param>
        /// <returns>A font with specified size and bold style if the font family name is installed on the computer. Otherwise, gets the Message Box Font with bold style.</returns>
        public static Font TryGetBoldFont(string fontFamilyName, float sizeInPoints)
        {
            try
            {
                FontFamily t = new FontFamily(fontFamilyName);
                if (t.IsStyleAvailable(FontStyle.Bold))
                    return new Font(fontFamilyName, sizeInPoints, FontStyle.Bold);
            }
            catch { }

            // The fallback keeps the message box font's size, not sizeInPoints.
            return new Font(SystemFonts.MessageBoxFont, FontStyle.Bold);
        }
    }
}
