using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>
    /// The viewer as Startup.Main sets it up, on a data folder of the test's own.
    /// </summary>
    static class Viewer
    {
        /// <summary>
        /// Where the Windows stand-ins log the desktop's actions.
        /// </summary>
        public static readonly string DesktopLog = Path.Combine(Path.GetTempPath(), "tests-desktop.log");

        /// <summary>
        /// Runs once per test run, before Viewer is first used, so one window manager serves all
        /// tests.
        /// </summary>
        static Viewer()
        {
            // Set in this process, so the viewer running inside it and any process it starts see
            // the log path.
            Environment.SetEnvironmentVariable("CSLIDE_DESKTOP_LOG", DesktopLog);
            // Windows' own keys, which Mono's registry starts without.
            foreach (string key in new[] { @"Software\Classes", @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", @"Control Panel\Desktop" })
                Microsoft.Win32.Registry.CurrentUser.CreateSubKey(key).Close();
            // A window manager, so that windows can be activated as on a desktop.
            string rc = Path.Combine(Path.GetTempPath(), "tests-twmrc");
            File.WriteAllText(rc, "RandomPlacement\nUsePPosition \"on\"\nNoTitle\n");
            Process.Start(new ProcessStartInfo("twm", "-f " + rc) { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true });
            // Gives twm time to start before the first window opens.
            System.Threading.Thread.Sleep(500);
        }

        /// <summary>
        /// What the desktop was asked to do since the last call.
        /// </summary>
        public static string Desktop()
        {
            if (!File.Exists(DesktopLog)) return string.Empty;
            string text = File.ReadAllText(DesktopLog);
            // Deleted once read, so the next call reports only later actions.
            File.Delete(DesktopLog);
            return text;
        }

        public static void Setup(string dir, params string[] args)
        {
            string sep = Startup.Separator;
            // Index 0 holds the program name, as at a real start; ArgCount counts it.
            Startup.CommandArgs = new string[args.Length + 1];
            Startup.CommandArgs[0] = "CSlide.exe";
            args.CopyTo(Startup.CommandArgs, 1);
            Startup.ArgCount = Startup.CommandArgs.Length;
            // Every folder lies under dir, so a test never touches data outside its own folder.
            // Folder paths end with the separator so file names can be appended directly.
            Startup.DataFolder = dir + sep + "Data" + sep;
            Startup.SettingsFolder = Startup.DataFolder + ResourceStrings.ResolveString(53108162) + sep;
            Startup.SendToShortcutPath = dir + sep + ResourceStrings.ResolveString(53105497);
            Startup.CacheFolder = Startup.DataFolder + ResourceStrings.ResolveString(53105434) + sep;
            Startup.TrashFolder = Startup.DefaultTrashFolder = Startup.DataFolder + ResourceStrings.ResolveString(53100861);
            Startup.TrashFolderFile = Startup.SettingsFolder + ResourceStrings.ResolveString(53105454);
            Startup.UpdateStampPath = Startup.SettingsFolder + ResourceStrings.ResolveString(53105470);
            // The settings' first values, as a fresh start has them.
            Startup.SortMode = SortOrder.NameAscend;
            Startup.ViewMode = ColorMode.None;
            Startup.SlideshowInterval = 20;
            Startup.AutoRotate = Startup.ShowBorder = Startup.ShowTitleBar = Startup.ShowInTaskbar = Startup.SnapToEdges = true;
            Startup.ShowJpeg = Startup.ShowPng = Startup.ShowBmp = Startup.ShowGif = true;
            Startup.KeepHistory = Startup.UseTrashFolder = Startup.AutoHideToolbar = Startup.StartPlaying = Startup.StartShuffled = false;
            Startup.StartFullscreen = Startup.StartMaximized = Startup.UsingLegacyFolder = false;
            Startup.ToolbarPosition = Startup.ToolbarDisplayStyle = Startup.ToolbarTextRelation = 0;
            Startup.ToolbarIconSize = 32;
            Startup.Opacity = 100;
            Startup.FontSize = 9;
            Startup.PinSide = DockSide.None;
            Startup.LangFile = string.Empty;
            Startup.History = new ScanSelection();
            Startup.InitializeColors();
            // Runs last, after every default above is set.
            Ui.Call(typeof(Startup), "LoadSettings");
        }

        public static ImageViewer Start(string dir, params string[] args)
        {
            Setup(dir, args);
            ImageViewer viewer = new ImageViewer();
            viewer.Show();
            // Waits up to 10 seconds for the window to become visible and returns the viewer
            // either way.
            Pump(() => viewer.Visible);
            return viewer;
        }

        /// <summary>
        /// Handles the window's events until done says so; false after seconds.
        /// </summary>
        public static bool Pump(Func<bool> done, double seconds = 10)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.Elapsed.TotalSeconds < seconds)
            {
                // Events are handled before the first check; between checks the thread sleeps 20
                // ms.
                Application.DoEvents();
                if (done()) return true;
                System.Threading.Thread.Sleep(20);
            }
            return false;
        }

        /// <summary>
        /// Presses key as the keyboard does: Mono hands it to the control that holds its focus, shown or hidden.
        /// </summary>
        public static void KeyPress(Keys key)
        {
            Type xplatUI = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI");
            IntPtr focus = (IntPtr)Ui.Call(xplatUI, "GetFocus");
            // Posted, not sent: the messages wait in the queue until the pump below handles them
            // within 0.3 seconds.
            foreach (int message in new[] { 0x100, 0x101 })
                Ui.Call(xplatUI, "PostMessage", focus, Enum.ToObject(typeof(Form).Assembly.GetType("System.Windows.Forms.Msg"), message), (IntPtr)key, IntPtr.Zero);
            Pump(() => false, 0.3);
        }

        public static string Current(ImageViewer viewer)
        {
            return Ui.Get<string>(viewer, "currentFile");
        }
    }
}
