using System;
using Microsoft.Win32;
using System.Windows.Forms;

namespace PELRIMEX
{
    /// <summary>
    /// Provides members that work wiht the registry tree.
    /// </summary>
    public sealed class Reg
    {
        /// <summary>
        /// Determines whether or not the application is set to run as soon as the operating system starts.
        /// </summary>
        /// <param name="currentUser">Indicates how to run. If true, the application will be executed when the current user logs on. If false, the application will be executed when the computer runs. In this case, the application will run even if a user has not be logged on.</param>
        /// <returns>True if the application is set to run at the startup of the operating system, otherwise, false.</returns>
        public static bool IsStartUpEnabled(bool currentUser)
        {
            // Reads the value named after the product name plus a fixed suffix. It is true only
            // when the value equals this executable's path exactly, so an entry for another copy
            // counts as disabled.
            try
            {
                RegistryKey rk;
                if (currentUser)
                    rk = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", false);
                else
                    rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", false);

                // A missing key or a non-string value throws and is reported as false.
                string s = (string)rk.GetValue(Application.ProductName + " by TorteZo Software");
                rk.Close();

                if ((s != null) && (s == Application.ExecutablePath))
                    return true;
                else
                    return false;
            }
            catch { return false; }
        }

        /// <summary>
        /// Starts an application at the system startup.
        /// </summary>
        /// <param name="currentUser">Indicates if the application runs at the current user logon (true) or at the windows startup (fasle).</param>
        /// <param name="enable">True to enable, otherwise, false.</param>
        /// <returns>True if the operation is succeeded, otherwise, false.</returns>
        public static bool SetStartUp(bool currentUser, bool enable)
        {
            // Writing under LocalMachine usually needs administrator rights. Any failure returns
            // false instead of throwing.
            try
            {
                RegistryKey rk;
                if (currentUser)
                    rk = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);
                else
                    rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);

                // The value name must be built the same way here and in IsStartUpEnabled, or the
                // written entry is never found.
                if (enable)
                {
                    // Overwrites any existing entry with the current executable path.
                    rk.SetValue(Application.ProductName + " by TorteZo Software", Application.ExecutablePath);
                }
                else
                {
                    String appName = Application.ProductName + " by TorteZo Software";
                    object value = rk.GetValue(appName);
                    // Disabling when no entry exists does nothing and still returns true.
                    if (value != null)
                        rk.DeleteValue(appName, false);
                }
                rk.Close();
                return true;
            }
            catch { return false; }
        }
    }
}
