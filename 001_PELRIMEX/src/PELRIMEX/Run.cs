using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace PELRIMEX
{
    /// <summary>
    /// Provides static methods for starting applications and processes.
    /// </summary>
    public sealed class Run
    {
        /// <summary>
        /// Starts the application site.
        /// </summary>
        /// <param name="err">Whether to show the error message or not.</param>
        public static void Web(bool err)
        {
            // The address is opened by the shell's default handler. Failures are never thrown and
            // are shown only when err is set.
            try
            {
                Process.Start("http://dravinex.blogspot.com");
            }
            catch (Exception OtherException)
            {
                if (err)
                    MessageBox.Show(OtherException.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Starts the application site with the specified name.
        /// </summary>
        /// <param name="site">Site name to start.</param>
        /// <param name="err">Whether to show the error message or not.</param>
        public static void Web(string site, bool err)
        {
            try
            {
                Process.Start("http://" + site);
            }
            catch (Exception OtherException)
            {
                if (err)
                    MessageBox.Show(OtherException.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Starts the default email client.
        /// </summary>
        /// <param name="err">Whether to show the error message or not.</param>
        public static void Mail(bool err)
        {
            try
            {
                // A mailto address opens the default mail client with the recipient filled in.
                Process.Start("mailto:" + "dravinex@gmail.com");
            }
            catch (Exception OtherException)
            {
                if (err)
                    MessageBox.Show(OtherException.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Starts the default browser with TorteZo Software Blog donation page.
        /// </summary>
        /// <param name="err">Whether to show the error message or not.</param>
        public static void Donation(bool err)
        {
            try
            {
                Process.Start("http://dravinex.blogspot.com/p/about.html");
            }
            catch (Exception OtherException)
            {
                // The message repeats the address so the user can open it by hand when no browser
                // can be started.
                string msg = "There was a problem starting your internet browser." + Environment.NewLine +
                    OtherException.Message + Environment.NewLine + Environment.NewLine +
                    "Please visit dravinex.blogspot.com" + Environment.NewLine + "to find out how you can contribute.";
                if (err)
                    MessageBox.Show(msg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
