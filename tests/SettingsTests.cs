using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The settings window (F2), the about and language dialogs (F1) and the update check.
    /// </summary>
    public class SettingsTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own temp folder, which
        /// Dispose removes.
        /// </summary>
        readonly string Dir = Ui.TempDir();
        readonly string Languages = Path.Combine(Application.StartupPath, "Data", "Languages");
        ImageViewer View;

        public void Dispose()
        {
            // Copied first, since disposing forms changes OpenForms.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
            // Cleared so the next test's Settings() opens a new window rather than a disposed one.
            Startup.SettingsWindow = null;
            PELRIMEX.Trans.Init("", false);
            // Language files left here would show up in the next test's list.
            foreach (string lang in Directory.GetFiles(Languages, "*.lang")) File.Delete(lang);
            Directory.Delete(Dir, true);
        }

        InfoWindow Settings()
        {
            // Opens the window through the menu handler only once; later calls reuse it, waiting
            // until it is visible.
            if (Startup.SettingsWindow == null) Ui.Call(View, "InfoItemClick", View, EventArgs.Empty);
            Viewer.Pump(() => Startup.SettingsWindow.Visible);
            return Startup.SettingsWindow;
        }

        T Control<T>(string name) where T : Control
        {
            // Searches every page by name; Single fails the test if the name is missing or
            // repeated.
            return (T)Settings().Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Clicks a button of the settings window, on whichever page it stands.
        /// </summary>
        void Press(string name)
        {
            Ui.Call(Control<Button>(name), "OnClick", EventArgs.Empty);
        }

        /// <summary>
        /// Closes the viewer as the user would and starts it again on the same data folder.
        /// </summary>
        void Restart()
        {
            Ui.Call(View, "HideMenuItemClick", View, EventArgs.Empty);
            // Forgotten so the restarted viewer builds a new window; the translation is reloaded
            // from the saved language file.
            Startup.SettingsWindow = null;
            View = Viewer.Start(Dir);
            PELRIMEX.Trans.Init(Startup.LangFile, false);
        }

        /// <summary>
        /// A folder of two pictures, a.jpg and b.jpg.
        /// </summary>
        string Pictures()
        {
            string pics = Path.Combine(Dir, "pics");
            Directory.CreateDirectory(pics);
            foreach (string name in new[] { "a.jpg", "b.jpg" })
                using (Bitmap b = new Bitmap(20, 20)) b.Save(Path.Combine(pics, name), ImageFormat.Jpeg);
            return pics;
        }

        /// <summary>
        /// Answers a folder dialog with a folder that it makes on the desktop, which is its root.
        /// </summary>
        static void ChooseOnDesktop(string name, Action act)
        {
            Ui.Answer(f =>
            {
                // The dialog's tree has one root, the desktop; Single fails the test if the named
                // folder is not under it.
                TreeView tree = f.Controls.OfType<TreeView>().Single();
                TreeNode node = tree.Nodes.Cast<TreeNode>().Single();
                node.Expand();
                tree.SelectedNode = node.Nodes.Cast<TreeNode>().Single(n => n.Text == name);
                f.AcceptButton.PerformClick();
            }, act);
        }

        [Fact]
        public void F2AndOkHideTheSettingsWindowAndHandTheKeysBackAndTheMenuItemAndALegacyStartShowIt()
        {
            View = Viewer.Start(Dir, Pictures());
            // The first picture must finish loading before arrow keys move to the next one.
            Assert.True(Viewer.Pump(() => Viewer.Current(View).EndsWith("a.jpg") && !Ui.Get<bool>(View, "loading")));
            Ui.Call(View, "HandleKeyDown", View, new KeyEventArgs(Keys.F2));
            // The keys go where the user last clicked in the settings window.
            Control<CheckBox>("ShowBorder").Focus();
            // F2 reaches the window despite the focused checkbox, and hides it.
            Viewer.KeyPress(Keys.F2);
            Assert.False(Startup.SettingsWindow.Visible);
            // Right moving to b.jpg shows the viewer has the keys again.
            Viewer.KeyPress(Keys.Right);
            Assert.True(Viewer.Pump(() => Viewer.Current(View).EndsWith("b.jpg")));
            Viewer.KeyPress(Keys.F2);
            Assert.True(Startup.SettingsWindow.Visible);
            Control<CheckBox>("ShowBorder").Focus();
            Press("btnOK");
            Assert.False(Startup.SettingsWindow.Visible);
            Viewer.KeyPress(Keys.Left);
            Assert.True(Viewer.Pump(() => Viewer.Current(View).EndsWith("a.jpg")));
            Ui.Call(View, "InfoItemClick", View, EventArgs.Empty);
            Assert.True(Startup.SettingsWindow.Visible);
            View.Dispose();
            Startup.SettingsWindow.Dispose();

            // A start from the legacy folder shows the settings window by itself.
            Viewer.Setup(Dir);
            Startup.UsingLegacyFolder = true;
            View = new ImageViewer();
            View.Show();
            Assert.True(Viewer.Pump(() => Startup.SettingsWindow != null && !Startup.SettingsWindow.IsDisposed && Startup.SettingsWindow.Visible));
        }

        [Fact]
        public void EachGroupChangesTheWindowAtOnceAndIsKeptAfterARestart()
        {
            View = Viewer.Start(Dir);
            Control<CheckBox>("ShowBorder").Checked = false;
            Assert.False(View.Border);
            // With no border the hide item becomes available.
            Assert.True(View.hideMenuItem.Available);
            Control<ComboBox>("ToolbarPosition").SelectedIndex = 1;
            Assert.Equal(DockStyle.Bottom, Ui.Get<MenuStrip>(View, "toolbar").Dock);
            Control<CheckBox>("ShowShuffleButton").Checked = false;
            Assert.False(Ui.Get<ToolStripMenuItem>(View, "shuffleItem").Available);
            Control<ComboBox>("SortMode").SelectedIndex = (int)SortOrder.SizeAscend;
            Control<CheckBox>("UseTrashFolder").Checked = true;
            Ui.Get<ColorDialog>(Settings(), "colorDialog").Color = Color.FromArgb(10, 20, 30);
            // The color dialog is answered with OK, so the preset color is applied.
            Ui.Answer(DialogResult.OK, () => Press("BackColor"));
            Assert.Equal(Color.FromArgb(10, 20, 30).ToArgb(), Ui.Get<Label>(View, "errorLabel").BackColor.ToArgb());
            Control<ComboBox>("PinSide").SelectedIndex = (int)DockSide.Top;
            // A pin to the top puts the viewer at the top of the working area.
            Assert.Equal(Screen.GetWorkingArea(View).Top, View.Top);

            Restart();
            Assert.False(View.Border);
            Assert.Equal(DockStyle.Bottom, Ui.Get<MenuStrip>(View, "toolbar").Dock);
            Assert.False(Ui.Get<ToolStripMenuItem>(View, "shuffleItem").Available);
            Assert.Equal(SortOrder.SizeAscend, Startup.SortMode);
            Assert.True(Startup.UseTrashFolder);
            Assert.Equal(Color.FromArgb(10, 20, 30).ToArgb(), Startup.BackColor.ToArgb());
            Assert.Equal(PELRIMEX.Com.PinMode.Top, View.Pin);
            Press("ResetColors");
            // After the reset the background is the default, 48, 48, 48.
            Assert.Equal(Color.FromArgb(48, 48, 48).ToArgb(), Ui.Get<Label>(View, "errorLabel").BackColor.ToArgb());
        }

        [Fact]
        public void AChosenTrashFolderTakesTheNextDeletedPictureAndTheDefaultBringsItBack()
        {
            string desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            // A desktop folder made here is removed whole afterwards; otherwise only the test
            // folder goes.
            bool made = !Directory.Exists(desktop);
            string trash = Path.Combine(desktop, "tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(trash);
            try
            {
                string pics = Pictures();
                View = Viewer.Start(Dir, pics);
                Assert.True(Viewer.Pump(() => Viewer.Current(View) != "" && !Ui.Get<bool>(View, "loading")));
                ChooseOnDesktop(Path.GetFileName(trash), () => Press("ChooseTrash"));
                Assert.Equal(trash, Startup.TrashFolder);
                Ui.Call(View, "HandleDeleteArmTimerTick", View, EventArgs.Empty);
                Ui.Call(View, "DeleteItemClick", View, EventArgs.Empty);
                // The first picture, a.jpg, goes to the chosen folder.
                Assert.True(File.Exists(Path.Combine(trash, "a.jpg")));

                Restart();
                Assert.Equal(trash, Startup.TrashFolder);
                Press("DefaultTrash");
                Assert.Equal(Startup.DefaultTrashFolder, Startup.TrashFolder);
                // Reopens the pictures folder as a command-line start would.
                Startup.CommandArgs = new[] { "CSlide.exe", pics };
                Startup.ArgCount = 2;
                Ui.Call(View, "HandleShown", View, EventArgs.Empty);
                Assert.True(Viewer.Pump(() => Viewer.Current(View) != "" && !Ui.Get<bool>(View, "loading")));
                Ui.Call(View, "HandleDeleteArmTimerTick", View, EventArgs.Empty);
                Ui.Call(View, "DeleteItemClick", View, EventArgs.Empty);
                // b.jpg is the one left, so it goes to the default trash.
                Assert.True(File.Exists(Path.Combine(Startup.DefaultTrashFolder, "b.jpg")));
            }
            finally
            {
                Directory.Delete(made ? desktop : trash, true);
            }
        }

        [Fact]
        public void FileTypesSendToAndStartWithWindowsTurnOnAndOffAndShowTheirRealState()
        {
            View = Viewer.Start(Dir);
            Control<CheckBox>("FileTypes").Checked = true;
            Control<CheckBox>("SendTo").Checked = true;
            Control<CheckBox>("StartWithWindows").Checked = true;
            // Each check acts on the system at once.
            Assert.True(FileAssociationRegistry.IsRegistered(".png", false));
            Assert.True(Startup.IsShortcutToThisExe(false));
            Assert.True(StartupRegistration.IsStartupEnabled(true));
            // Hiding and clearing makes the next show rebuild the pages, so the checks read the
            // real state anew.
            Startup.SettingsWindow.Hide();
            Startup.SettingsWindow.ClearInfo();
            Startup.SettingsWindow.Show();
            Assert.True(Control<CheckBox>("FileTypes").Checked && Control<CheckBox>("SendTo").Checked && Control<CheckBox>("StartWithWindows").Checked);

            Control<CheckBox>("FileTypes").Checked = false;
            Control<CheckBox>("SendTo").Checked = false;
            Control<CheckBox>("StartWithWindows").Checked = false;
            Assert.False(FileAssociationRegistry.IsRegistered(".png", false));
            Assert.False(File.Exists(Startup.SendToShortcutPath));
            Assert.False(StartupRegistration.IsStartupEnabled(true));
            Startup.SettingsWindow.Dispose();
            Startup.SettingsWindow = null;
            // A new window, made by Settings(), reads all three as off.
            Assert.False(Control<CheckBox>("FileTypes").Checked || Control<CheckBox>("SendTo").Checked || Control<CheckBox>("StartWithWindows").Checked);
        }

        [Fact]
        public void F1OpensHelpTheMenuOpensAboutAndEachTabHasItsText()
        {
            View = Viewer.Start(Dir);
            int tab = -1;
            string[] texts = null;
            string button = null;
            Action<Form> look = f =>
            {
                tab = Ui.Get<TabControl>(f, "tabAbout").SelectedIndex;
                texts = new[] { "rtboxAbout", "rtboxHelp", "rtboxChanges", "rtboxCredits", "rtboxLicense" }.Select(n => Ui.Get<RichTextBox>(f, n).Text).ToArray();
                button = Ui.Get<Button>(f, "btnDonate").Text;
                f.DialogResult = DialogResult.OK;
            };
            // F1 opens the dialog on its Help tab, index 1.
            Ui.Answer(look, () => Ui.Call(View, "HandleKeyDown", View, new KeyEventArgs(Keys.F1)));
            Assert.Equal(1, tab);
            Assert.Contains("F2: settings", texts[1]);
            Assert.All(texts, t => Assert.NotEmpty(t));
            Assert.Equal("Donate", button);
            File.WriteAllText(Startup.UpdateStampPath, "0");
            // The menu opens the About tab, and the button then reads Check for updates.
            Ui.Answer(look, () => Ui.Call(View, "OptionsItemClick", View, EventArgs.Empty));
            Assert.Equal(0, tab);
            Assert.Equal("Check for updates", button);
        }

        [Fact]
        public void TheLanguageDialogListsTheLanguagesTranslatesAndFallsBackToEnglishFromADamagedFile()
        {
            Ui.WriteLang(Path.Combine(Languages, "de-DE.lang"), "Deutsch", "de-DE", "by Hans",
                Ui.Section(1, "Über", Tuple.Create(1, "Über"), Tuple.Create(20, "Spenden"), Tuple.Create(22, "Gut")),
                Ui.Section(2, "Sprache", Tuple.Create(23, "Sprache"), Tuple.Create(26, "Abbrechen")));
            // A damaged language file: it is still listed, but choosing it falls back to English.
            File.WriteAllBytes(Path.Combine(Languages, "xx.lang"), new byte[] { 3, 0xE9, 0xFD, 0, 0, 0, (byte)'x', 0, (byte)'x', 0, (byte)'x', 1, 0, 0, 1, 1, 0, (byte)'T', 1, 1, 5, (byte)'a', (byte)'b' });
            View = Viewer.Start(Dir);
            using (CSlide.FormLang dialog = new CSlide.FormLang(true))
            {
                ComboBox list = Ui.Get<ComboBox>(dialog, "cboxLang");
                // The built-in English entry always comes first.
                Assert.Equal(new[] { "English - by default", "Deutsch - by Hans", "x - x" }, list.Items.Cast<string>().ToArray());
                list.SelectedIndex = 1;
                Ui.Call(dialog, "cboxLang_SelectionChangeCommitted", null, null);
                Assert.Equal("Sprache", Ui.Get<Label>(dialog, "labLang").Text);
                Assert.Equal("Abbrechen", Ui.Get<Button>(dialog, "btnCancel").Text);
                Assert.Equal("Change text font", Ui.Get<Button>(dialog, "btnAppFont").Text);
                Assert.Equal("de-DE", Startup.LangFile);
                Restart();
                using (CSlide.FormAbout about = new CSlide.FormAbout(0))
                {
                    Assert.Equal("Über", Ui.Get<TabPage>(about, "pageAbout").Text);
                    // The translated Donate button opens the donation page, which Mono's Process.Start cannot reach: its message shows.
                    Assert.Equal("Spenden", Ui.Get<Button>(about, "btnDonate").Text);
                    Assert.EndsWith("|", Ui.Answer(DialogResult.OK, () => Ui.Call(about, "btnDonate_Click", null, null)));
                }

                list.SelectedIndex = 2;
                // Choosing the damaged file shows a message; selection, language file and texts
                // then go back to English.
                Assert.EndsWith("|", Ui.Answer(DialogResult.OK, () => Ui.Call(dialog, "cboxLang_SelectionChangeCommitted", null, null)));
                Assert.Equal(0, list.SelectedIndex);
                Assert.Equal("", Startup.LangFile);
                Assert.Equal("Language", Ui.Get<Label>(dialog, "labLang").Text);
            }
        }

        [Fact]
        public void TheChosenFontBecomesTheWindowsFontAtOnceAndAfterARestart()
        {
            View = Viewer.Start(Dir);
            bool chosen = false;
            // Only the first language dialog is answered; the font dialog inside it gets OK.
            Ui.Answer(f =>
            {
                if (f is CSlide.FormLang && !chosen)
                {
                    chosen = true;
                    Ui.Get<FontDialog>(f, "diaAppFont").Font = new Font(f.Font.FontFamily, 14);
                    Ui.Answer(DialogResult.OK, () => Ui.Call(f, "btnAppFont_Click", null, null));
                    // Set as the accept button so PerformClick closes the dialog with OK.
                    f.AcceptButton = Ui.Get<Button>(f, "btnOk");
                    f.AcceptButton.PerformClick();
                }
            }, () => Press("Language"));
            Assert.Equal(14, Startup.FontSize);
            Assert.Equal(14, Ui.Get<MenuStrip>(View, "toolbar").Font.Size);
            Restart();
            Assert.Equal(14, View.Font.Size);
        }

        [Fact]
        public void UpdateCheckReportsNoUpdateOrShowsTheNewsAndDownloadsOrShowsTheError()
        {
            string served = Path.Combine(Dir, "served");
            Directory.CreateDirectory(served);
            int port;
            // Port 0 lets the system pick a free port, which is then released for the stub server.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // All web requests go through the stub as proxy, so no outside host is reached.
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", port);
            string script = Path.Combine(Application.StartupPath, "..", "..", "..", "..", "stubs", "update-server.py");
            Process server = Process.Start(new ProcessStartInfo("python3", script + " " + served + " " + port) { UseShellExecute = false, RedirectStandardError = true });
            try
            {
                // Waits until the stub server accepts connections.
                Assert.True(Viewer.Pump(() => { try { new TcpClient("127.0.0.1", port).Close(); return true; } catch { return false; } }, 10));
                View = Viewer.Start(Dir);
                File.WriteAllText(Startup.UpdateStampPath, "0");
                Func<string> check = () =>
                {
                    string text = null;
                    Ui.Answer(f =>
                    {
                        text = f.Controls.OfType<TextBox>().Single().Text;
                        // The check shows its window from its own thread: closed there.
                        f.BeginInvoke(new Action(() => f.DialogResult = DialogResult.Cancel));
                    }, () => { Startup.CheckForUpdates(true); Viewer.Pump(() => text != null, 20); });
                    // Each check waits for Startup.UpdateGate.IsOwner() before the next one
                    // starts.
                    Assert.True(Viewer.Pump(() => Startup.UpdateGate.IsOwner(), 10));
                    return text;
                };
                string update = Path.Combine(served, "update.txt");
                // UTF-16 text: the version, then the installer address, then optional news.
                File.WriteAllText(update, "0.9\r\nhttp://dravinex.blogspot.com/cslide/CSlide_Setup.exe\r\n", Encoding.Unicode);
                Assert.Equal(ResourceStrings.ResolveString(53105098), check());
                // After a check the stamp holds the current day of the month.
                Assert.Equal(DateTime.Now.Day.ToString(), File.ReadAllText(Startup.UpdateStampPath));

                // With 9.9 served, the window shows the version and news, and the installer is
                // downloaded to the temp folder under a versioned name.
                File.WriteAllText(update, "9.9\r\nhttp://dravinex.blogspot.com/cslide/CSlide_Setup.exe\r\nFaster slides.", Encoding.Unicode);
                File.WriteAllText(Path.Combine(served, "CSlide_Setup.exe"), "installer");
                Assert.Contains("9.9" + Environment.NewLine + Environment.NewLine + "Faster slides.", check());
                string installer = Path.GetTempPath() + Startup.Separator + "CSlide_Setup_9.9.exe";
                Assert.Equal("installer", File.ReadAllText(installer));
                File.Delete(installer);

                server.Kill();
                server.WaitForExit();
                // With the server gone, the window text starts with the program name.
                Assert.StartsWith("CSlide" + ResourceStrings.ResolveString(53104845), check());
            }
            finally
            {
                if (!server.HasExited) server.Kill();
                // Reset so later tests do not go through the stopped proxy.
                WebRequest.DefaultWebProxy = null;
            }
        }
    }
}
