using System;
using System.IO;
using System.Windows.Forms;

namespace PELRIMEX.IO
{
    /// <summary>
    /// Provide static members that make it easy to get some path-related information.
    /// </summary>
    public sealed class Paths
    {
        /// <summary>
        /// Gets the file name of path.
        /// </summary>
        /// <param name="path">Path to get the file name from.</param>
        /// <returns>The file name of path.</returns>
        public static string GetFileName(string path)
        {
            // Only Path.DirectorySeparatorChar counts as a separator. Without one, posStart is 0
            // and the whole path is returned. "C:\a\b.jpg" gives "b.jpg", and "C:\a\" gives an
            // empty string.
            int posStart = path.LastIndexOf(Path.DirectorySeparatorChar) + 1;

            if (posStart == 0)
                return path;
            
            if (path.Length > posStart)
                return path.Substring(posStart);

            return string.Empty;
        }

        /// <summary>
        /// Gets the file name without extension of path.
        /// </summary>
        /// <param name="path">Path to get the file name without extension from.</param>
        /// <returns>The file name without extension of path.</returns>
        public static string GetFileNameWithoutExtension(string path)
        {
            int posStart = path.LastIndexOf(Path.DirectorySeparatorChar) + 1;
            // posEnd is one past the last dot, which counts only if it lies after the last
            // separator. "C:\a\b.jpg" gives posStart 5 and posEnd 7, so Substring(5, 1) is "b".
            int posEnd = path.LastIndexOf('.') + 1;

            if (posEnd > posStart)
            {
                // "b.tar.gz" gives "b.tar", and a name that is only an extension, such as ".jpg",
                // gives an empty string.
                return path.Substring(posStart, posEnd - 1 - posStart);
            }
            else
            {
                if (posStart == 0)
                    return path;

                if (path.Length > posStart)
                    return path.Substring(posStart);
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets the file extension of path.
        /// </summary>
        /// <param name="path">Path to get the file extension from.</param>
        /// <returns>The file extension of path.</returns>
        public static string GetExtension(string path)
        {
            int posStart = path.LastIndexOf(Path.DirectorySeparatorChar) + 1;
            int posEnd = path.LastIndexOf('.') + 1;

            // "C:\a\b.jpg" gives "jpg". A trailing dot, a missing dot, or a dot only in a
            // directory name gives an empty string.
            if ((posEnd > posStart) && (path.Length > posEnd))
                return path.Substring(posEnd);

            return string.Empty;
        }

        /// <summary>
        /// Gets the file extension with dot of path.
        /// </summary>
        /// <param name="path">Path to get the file extension with dot from.</param>
        /// <returns>The file extension with dot of path.</returns>
        public static string GetExtensionWithDot(string path)
        {
            int posStart = path.LastIndexOf(Path.DirectorySeparatorChar) + 1;
            int posEnd = path.LastIndexOf('.') + 1;

            // Same checks as GetExtension, but the dot is kept: "C:\a\b.jpg" gives ".jpg".
            if ((posEnd > posStart) && (path.Length > posEnd))
                return path.Substring(posEnd - 1);

            return string.Empty;
        }

        /// <summary>
        /// Gets the directory name of path.
        /// </summary>
        /// <param name="path">Path to get the directory from.</param>
        /// <returns>The directory name of path.</returns>
        public static string GetDirectoryName(string path)
        {
            // "C:\a\b.jpg" gives "C:\a", and "C:\b.jpg" gives "C:" without a trailing separator.
            // No separator gives an empty string.
            int posEnd = path.LastIndexOf(Path.DirectorySeparatorChar);

            if (posEnd < 0)
                return string.Empty;

            if (path.Length > posEnd)
                return path.Substring(0, posEnd);

            return string.Empty;
        }

        /// <summary>
        /// Indicates whether the specified string is a valid Path.
        /// </summary>
        /// <param name="path">String to check</param>
        /// <returns>True if path is valid.</returns>
        public static bool IsPathValid(string path)
        {
            // Null, empty or whitespace-only input is invalid. Otherwise only forbidden characters
            // are checked, not existence or length.
            if (path == null || path.Trim().Length == 0)
                return false;

            char[] invalids = Path.GetInvalidPathChars();

            foreach (char c in invalids)
            {
                foreach (char c2 in path)
                {
                    if (c2 == c)
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Indicates whether the specified string is a valid Name.
        /// </summary>
        /// <param name="path">String to check</param>
        /// <returns>True if path is valid.</returns>
        public static bool IsNameValid(string path)
        {
            if (path == null || path.Trim().Length == 0)
                return false;

            // File name characters include the directory separators, so a value with a directory
            // part is rejected.
            char[] invalids = Path.GetInvalidFileNameChars();

            foreach (char c in invalids)
            {
                foreach (char c2 in path)
                {
                    if (c2 == c)
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Indicates whether the specified path is not Windows Operation System folder.
        /// </summary>
        public static bool PathIsSafe(string p)
        {
            // Tests only whether the fourth character is a dot: "C:\.x" is not safe, while "C:\"
            // and anything shorter is. PathNotSafe is its exact negation.
            return ((p.Length <= 3) || (p[3] != '.'));
        }

        /// <summary>
        /// Indicates whether the specified path is Windows Operation System folder.
        /// </summary>
        public static bool PathNotSafe(string p)
        {
            return ((p.Length > 3) && (p[3] == '.'));
        }

        /// <summary>
        /// Indicates whether the specified path is hiden by the Windows Operation System.
        /// </summary>
        public static bool IsPathHidden(string p)
        {
            // Any failure, such as a missing path or denied access, reports not hidden.
            try { return ((new DirectoryInfo(p).Attributes & FileAttributes.Hidden) == FileAttributes.Hidden); }
            catch { return false; }
        }

        /// <summary>
        /// Indicates whether the specified path is a directory.
        /// </summary>
        public static bool IsPathFolder(string p)
        {
            // A missing path or any other error reports false.
            try { return ((File.GetAttributes(p) & FileAttributes.Directory) == FileAttributes.Directory); }
            catch { return false; }
        }

        /// <summary>
        /// Gets the path to the Desktop of the application running user.
        /// </summary>
        public static string GetDesktop()
        {
            // A separator is appended so a file name can be concatenated directly.
            return Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + Path.DirectorySeparatorChar;
        }
    }
}
