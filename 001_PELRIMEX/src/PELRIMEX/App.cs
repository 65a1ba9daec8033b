using System;
using System.IO;
using System.Windows.Forms;

namespace PELRIMEX
{
    /// <summary>
    /// Provides static properties and methods for an application.
    /// </summary>
    public static class App
    {
        /// <summary>
        /// Indicates whether the application runs from an hard drive or not.
        /// </summary>
        /// <param name="showErr">Whether to show the error message or not.</param>
        /// <returns>True if the application runs from an hard drive, otherwise, false.</returns>
        public static bool RunsFromHDD(bool showErr)
        {
            // Starts as Unknown, so a failed lookup returns false.
            DriveType DT = DriveType.Unknown;
            // Only the first character of the startup path is used as the drive name. If DriveInfo
            // rejects it, the error is shown only when showErr is set.
            try { DT = new DriveInfo(Application.StartupPath[0].ToString()).DriveType; }
            catch (Exception OtherException) { if (showErr) MessageBox.Show(OtherException.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error); }

            return (DT == DriveType.Fixed);
        }
    }
}
