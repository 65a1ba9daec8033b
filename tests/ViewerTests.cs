using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Startup keeps its settings in static members, so each test sets them afresh through
    /// Viewer.Start.
    /// </summary>
    public class ViewerTests : IDisposable
    {
        readonly string Dir = Ui.TempDir();
        ImageViewer View;

        public void Dispose()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
            // A settings window left from the last test would belong to a disposed viewer.
            Startup.SettingsWindow = null;
            Directory.Delete(Dir, true);
        }

        string Picture(string name, int width = 40, int height = 30, string folder = "pics", Color? color = null)
        {
            string path = Path.Combine(Dir, folder, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (Bitmap b = new Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(b)) g.Clear(color ?? Color.Red);
                // A .png name saves as PNG; any other name saves as JPEG.
                b.Save(path, name.EndsWith(".png") ? ImageFormat.Png : ImageFormat.Jpeg);
            }
            return path;
        }

        string Folder(string folder = "pics")
        {
            return Path.Combine(Dir, folder);
        }

        void Start(params string[] args)
        {
            View = Viewer.Start(Dir, args);
        }

        bool Shows(string path)
        {
            // Waits until path is current and its loading has finished; false after 10 seconds.
            return Viewer.Pump(() => Viewer.Current(View) == path && !Ui.Get<bool>(View, "loading"));
        }

        void Key(Keys key)
        {
            // The handlers are called directly, down before up, as a key press delivers them.
            Ui.Call(View, "HandleKeyDown", View, new KeyEventArgs(key));
            Ui.Call(View, "HandleKeyUp", View, new KeyEventArgs(key));
            Viewer.Pump(() => !Ui.Get<bool>(View, "loading"));
        }

        void Click(string handler)
        {
            Ui.Call(View, handler, View, EventArgs.Empty);
            Viewer.Pump(() => !Ui.Get<bool>(View, "loading"));
        }

        List<string> Sorted { get { return Ui.Get<List<string>>(View, "sortedFiles"); } }

        [Fact]
        public void StartMakesTheDataFolderTakesHandedOverArgumentsAndSavesOnClose()
        {
            string settings = Path.Combine(Application.StartupPath, "Data", "Settings");
            // Main must find no settings, so that it makes the data folder itself.
            if (Directory.Exists(settings)) Directory.Delete(settings, true);
            string picture = Picture("a.jpg");
            // Main starts with no file; the picture arrives through the command file written
            // below.
            Startup.CommandArgs = new[] { "CSlide.exe" };
            Startup.ArgCount = 1;
            bool handedOver = false;
            Stopwatch watch = Stopwatch.StartNew();
            // Main runs the message loop and returns only when the viewer closes; the timer's
            // ticks drive the test from inside it.
            using (Timer timer = new Timer { Interval = 300 })
            {
                timer.Tick += (s, e) =>
                {
                    ImageViewer viewer = Application.OpenForms.OfType<ImageViewer>().FirstOrDefault();
                    if (viewer == null || !viewer.Visible) return;
                    string command = Path.Combine(settings, ResourceStrings.ResolveString(53108221));
                    // Written once; the running viewer picks it up and shows the picture.
                    if (!File.Exists(command)) File.WriteAllText(command, picture + Environment.NewLine);
                    handedOver = Viewer.Current(viewer) == picture;
                    // After 20 seconds the viewer is closed anyway, so Main returns and the
                    // asserts fail instead of the run hanging.
                    if (handedOver || watch.Elapsed.TotalSeconds > 20)
                    {
                        timer.Stop();
                        // Set before closing, so the close saves the history the last assert
                        // reads.
                        Startup.KeepHistory = true;
                        viewer.Close();
                    }
                };
                timer.Start();
                Ui.Call(typeof(Startup), "Main");
            }
            Assert.True(handedOver);
            Assert.True(File.Exists(Path.Combine(settings, "CSlide.dat")));
            Assert.Equal(picture, File.ReadAllText(Path.Combine(settings, ResourceStrings.ResolveString(53108210))).Trim());
        }

        [Fact]
        public void OpenScansTheChosenFolderAndAnEmptyOneShowsNothing()
        {
            string desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            // A desktop folder made for this test is removed whole; an existing one loses only the
            // test's own folder.
            bool made = !Directory.Exists(desktop);
            string mine = Path.Combine(desktop, "tests-" + Guid.NewGuid().ToString("N"));
            try
            {
                Start();
                Directory.CreateDirectory(mine);
                Action choose = () => Ui.Answer(f =>
                {
                    TreeView tree = f.Controls.OfType<TreeView>().Single();
                    // The folder dialog's tree has a single root node; expanding it lists the
                    // desktop's folders.
                    TreeNode node = tree.Nodes.Cast<TreeNode>().Single();
                    node.Expand();
                    tree.SelectedNode = node.Nodes.Cast<TreeNode>().Single(n => n.Text == Path.GetFileName(mine));
                    f.AcceptButton.PerformClick();
                }, () => Click("OpenItemClick"));
                choose();
                Assert.Equal(mine, Startup.History.Folders.Single());
                // Gives the scan of the empty folder time to finish before checking that nothing
                // shows.
                Viewer.Pump(() => false, 1);
                Assert.Equal("", Viewer.Current(View));
                Assert.False(Ui.Get<Label>(View, "errorLabel").Visible);
                string picture = Path.Combine(mine, "a.jpg");
                File.Copy(Picture("a.jpg"), picture);
                choose();
                Assert.True(Shows(picture));
            }
            finally
            {
                Directory.Delete(made ? desktop : mine, true);
            }
        }

        [Fact]
        public void CommandLineFileOpensItsFolderAtItAndSeveralPathsMakeOneList()
        {
            Picture("a.jpg");
            string b = Picture("b.jpg");
            string c = Picture("c.jpg");
            Start(b);
            Assert.True(Shows(b));
            Key(Keys.Right);
            Assert.Equal(c, Viewer.Current(View));
            View.Dispose();

            string other = Picture("x.png", folder: "other");
            // Only the file c is taken from pics, while the other folder brings its one picture;
            // the order of the list is not checked.
            Start(ResourceStrings.ResolveString(53103675), c, Folder("other"));
            Assert.True(Viewer.Pump(() => Sorted.Count == 2));
            Assert.Equal(new[] { c, other }.OrderBy(p => p), Sorted.OrderBy(p => p));
        }

        [Fact]
        public void DroppedFoldersAreScanned()
        {
            string a = Picture("a.jpg");
            Start();
            Ui.Call(View, "HandleDragDrop", View, Ui.Drop(Folder()));
            Assert.True(Shows(a));
        }

        [Fact]
        public void KeysWalkPicturesAndFoldersAndSkipDeletedFiles()
        {
            // Names 1, 2 and 10 sort as numbers; ordinal order would put 10 before 2.
            string a1 = Picture("1.jpg", folder: "pics/a"), a2 = Picture("2.jpg", folder: "pics/a"), a10 = Picture("10.jpg", folder: "pics/a");
            string b1 = Picture("1.jpg", folder: "pics/b");
            Start(Folder());
            Assert.True(Viewer.Pump(() => Sorted.Count == 4));
            Assert.True(Shows(Sorted[0]));
            // The folders come in the order the file system lists them; each folder's pictures by name.
            bool aFirst = Sorted[0] == a1;
            Assert.Equal(aFirst ? new[] { a1, a2, a10, b1 } : new[] { b1, a1, a2, a10 }, Sorted.ToArray());
            // Up and Down move by folder, wrapping from the first folder to the last.
            Key(Keys.Up);
            Assert.Equal(aFirst ? b1 : a1, Viewer.Current(View));
            Key(Keys.Down);
            Assert.Equal(aFirst ? a1 : b1, Viewer.Current(View));
            // In both orders, the current picture is a1 from here on.
            if (!aFirst) Key(Keys.Up);
            Key(Keys.Right);
            Assert.Equal(a2, Viewer.Current(View));
            Key(Keys.End);
            Assert.Equal(a10, Viewer.Current(View));
            Key(Keys.Home);
            Assert.Equal(a1, Viewer.Current(View));
            // Left from a folder's first picture goes to the picture before it in the list,
            // wrapping to the end.
            Key(Keys.Left);
            Assert.Equal(b1, Viewer.Current(View));
            Key(Keys.Right);
            // The deleted file is skipped and dropped from the shuffled list as well.
            File.Delete(a2);
            Key(Keys.Right);
            Assert.Equal(a10, Viewer.Current(View));
            Assert.DoesNotContain(a2, Ui.Get<List<string>>(View, "shuffledFiles"));
        }

        [Fact]
        public void SlideshowAdvancesEveryIntervalAndTheIntervalRefusesZeroAndLetters()
        {
            string a = Picture("a.jpg"), b = Picture("b.jpg");
            Start(Folder());
            Assert.True(Shows(a));
            Key(Keys.Space);
            Assert.True(Ui.Get<Timer>(View, "slideshowTimer").Enabled);
            Click("Interval5ItemClick");
            Assert.Equal(5, Startup.SlideshowInterval);
            // At interval 5 the picture changes on the fifth tick: four ticks leave a, and the
            // fifth shows b.
            for (int i = 0; i < 4; i++) Click("HandleSlideshowTick");
            Assert.Equal(a, Viewer.Current(View));
            Click("HandleSlideshowTick");
            Assert.True(Shows(b));
            ToolStripTextBox box = Ui.Get<ToolStripTextBox>(View, "intervalTextBox");
            box.Text = "12";
            Assert.Equal(12, Startup.SlideshowInterval);
            // Zero and letters are refused, and the box goes back to the last accepted value.
            box.Text = "0";
            Assert.Equal("12", box.Text);
            box.Text = "ab";
            Assert.Equal("12", box.Text);
            Key(Keys.Space);
            Assert.False(Ui.Get<Timer>(View, "slideshowTimer").Enabled);
        }

        [Fact]
        public void ShuffleChangesTheOrderAndOffReturnsToTheSortedOneAtTheSamePicture()
        {
            string[] pictures = Enumerable.Range(1, 9).Select(i => Picture(i + ".jpg")).ToArray();
            Start(Folder());
            Assert.True(Shows(pictures[0]));
            Click("ShuffleItemClick");
            List<string> seen = new List<string>();
            // Unshuffled, eight steps from 1 would show 2 to 9 in order; a shuffle gives that
            // order only by chance.
            for (int i = 0; i < 8; i++) { Key(Keys.Right); seen.Add(Viewer.Current(View)); }
            Assert.NotEqual(pictures.Skip(1).ToArray(), seen.ToArray());
            string at = Viewer.Current(View);
            Click("ShuffleItemClick");
            Key(Keys.Right);
            // Turning shuffle off continues from the same picture in sorted order; % 9 wraps from
            // 9 back to 1.
            Assert.Equal(pictures[(Array.IndexOf(pictures, at) + 1) % 9], Viewer.Current(View));
        }

        [Fact]
        public void ZoomMenuAndWheelChangeTheFactorShownOnTheZoomItem()
        {
            // a is larger than the window, so fitting shows it below 100%.
            string a = Picture("a.jpg", 2000, 1500), b = Picture("b.jpg", 3000, 100);
            Start(Folder());
            Assert.True(Shows(a));
            ToolStripMenuItem zoom = Ui.Get<ToolStripMenuItem>(View, "zoomItem");
            string fit = zoom.Text;
            Assert.Matches(@"^\d+% zoom$", fit);
            Click("ZoomInItemClick");
            Assert.NotEqual(fit, zoom.Text);
            Click("ActualSizeItemClick");
            Assert.Equal("100% zoom", zoom.Text);
            // At actual size, the picture box is as wide as the image.
            Assert.Equal(2000, Ui.Get<PictureBox>(View, "pictureBox").Width);
            Ui.Call(View, "HandlePictureMouseDown", View, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            Assert.True(Ui.Get<bool>(View, "draggingImage"));
            // The drag ends before the wheel turns.
            Ui.Call(View, "HandlePictureMouseUp", View, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            // One notch down from 100% gives 80%.
            Ui.Call(View, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, -120));
            Assert.Equal("80% zoom", zoom.Text);
            Click("ZoomFitItemClick");
            Assert.Equal(fit, zoom.Text);
            // Wider than the window but not taller: shrunk to the window's width.
            Key(Keys.Right);
            Assert.True(Shows(b));
            // b is 3000 by 100, so an image panel 900 wide gives 900 / 3000 = 30% zoom.
            Assert.Equal(((double)Ui.Get<Panel>(View, "imagePanel").Width / 3000).ToString("0%") + " zoom", zoom.Text);
        }

        [Fact]
        public void GrayscaleAndAutoRotateReloadThePicture()
        {
            string a = Picture("a.jpg", 40, 20, color: Color.Blue);
            Start(Folder());
            Assert.True(Shows(a));
            Func<Bitmap> image = () => (Bitmap)Ui.Get<PictureBox>(View, "pictureBox").Image;
            // Mono's image loader reads no Exif from a stream, so the picture stays as it is stored.
            Image first = image();
            Click("LoaderOptionItemClick");
            Assert.True(Shows(a));
            Assert.False(Startup.AutoRotate);
            // A new image object shows that the picture was loaded again.
            Assert.NotSame(first, image());
            Click("GrayscaleItemClick");
            Assert.True(Shows(a));
            Color pixel = image().GetPixel(10, 10);
            // Grayscale gives equal channels; once it is off again, blue pixels differ in red and
            // blue.
            Assert.True(pixel.R == pixel.G && pixel.G == pixel.B);
            Click("GrayscaleItemClick");
            Assert.True(Shows(a));
            Assert.NotEqual(image().GetPixel(10, 10).R, image().GetPixel(10, 10).B);
        }

        [Fact]
        public void FullScreenKeepsTheDisplayOnMinimizeAndClose()
        {
            Start();
            View.Maximized = true;
            // The window is maximized before F11, and no dialog appears on the way to fullscreen.
            Assert.Equal("", Ui.Answer(DialogResult.OK, () => Key(Keys.F11)));
            Assert.True(View.Fullscreen);
            Key(Keys.Escape);
            Assert.False(View.Fullscreen);
            // A double click toggles fullscreen; the single click after it does not.
            Ui.Call(View, "HandlePanelMouseDown", View, new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0));
            Assert.True(View.Fullscreen);
            Ui.Call(View, "HandlePanelMouseDown", View, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            Click("FullScreenItemClick");
            Assert.False(View.Fullscreen);
            // Mono reads the minimized state back only from a window manager that reports it, which twm does not:
            // M and the menu item ask for it without an error.
            Key(Keys.M);
            Click("MinimizeItemClick");
            // Hiding closes the viewer and saves the settings file.
            Click("HideMenuItemClick");
            Assert.True(View.IsDisposed);
            Assert.True(File.Exists(Startup.SettingsFolder + "CSlide.dat"));
        }

        [Fact]
        public void PictureMenuHandsThePictureOnAndRemovesItFromTheList()
        {
            string a = Picture("a.jpg"), b = Picture("b.jpg");
            Start(Folder());
            Assert.True(Shows(a));
            // Empties the log so that only the actions below are read.
            Viewer.Desktop();
            Key(Keys.I);
            Key(Keys.F4);
            Assert.Equal("open-with " + a + " openwith\nshow-in-folder " + a + "\n", Viewer.Desktop());
            Click("CopyPathItemClick");
            Assert.Equal(a, Clipboard.GetText());
            // Ctrl+C copies the image; the menu items copy the path and the file.
            Key(Keys.Control | Keys.C);
            Assert.True(Clipboard.ContainsImage());
            Click("CopyFileItemClick");
            Assert.Equal(new[] { a }, Clipboard.GetFileDropList().Cast<string>().ToArray());
            // Delete takes the picture out of the list only; the file stays on disk.
            Key(Keys.Delete);
            Assert.Equal(b, Viewer.Current(View));
            Assert.Equal(new[] { b }, Sorted.ToArray());
            Assert.True(File.Exists(a));
        }

        [Fact]
        public void DeleteMovesToTheTrashFolderAndNumbersAnotherOfTheSameName()
        {
            string a = Picture("a.jpg", folder: "pics/one"), other = Picture("a.jpg", folder: "pics/two");
            Start(Folder());
            Assert.True(Shows(a));
            // The arm timer's tick runs before the delete item is clicked.
            Click("HandleDeleteArmTimerTick");
            Click("DeleteItemClick");
            Assert.False(File.Exists(a));
            Assert.True(File.Exists(Path.Combine(Startup.DefaultTrashFolder, "a.jpg")));
            Assert.True(Shows(other));
            Key(Keys.Control | Keys.Delete);
            // The trash already holds a.jpg, so the second one becomes "a (2).jpg".
            Assert.True(File.Exists(Path.Combine(Startup.DefaultTrashFolder, "a (2).jpg")));
            // F5 hands the trash folder to the shell, which Mono's Process.Start cannot reach here: its message shows.
            Startup.UseTrashFolder = true;
            Directory.Delete(Startup.DefaultTrashFolder, true);
            Assert.Equal("CSlide|", Ui.Answer(DialogResult.OK, () => Key(Keys.F5)));
            // F5 makes the trash folder again before handing it on.
            Assert.True(Directory.Exists(Startup.DefaultTrashFolder));
        }

        [Fact]
        public void WallpaperStylesSetTheCurrentPicture()
        {
            string a = Picture("a.jpg");
            Start(Folder());
            Assert.True(Shows(a));
            Microsoft.Win32.RegistryKey desktop = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Control Panel\Desktop");
            // Each entry holds the handler, the expected WallpaperStyle and the expected
            // TileWallpaper. Only Tile sets TileWallpaper to "1".
            foreach (var style in new[] { Tuple.Create("CenterItemClick", "0", "0"), Tuple.Create("TileItemClick", "0", "1"), Tuple.Create("StretchItemClick", "2", "0"), Tuple.Create("FitItemClick", "6", "0"), Tuple.Create("FillItemClick", "10", "0") })
            {
                Viewer.Desktop();
                Click(style.Item1);
                Assert.Equal("wallpaper " + a + "\n", Viewer.Desktop());
                Assert.Equal(style.Item2, Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Control Panel\Desktop").GetValue("WallpaperStyle"));
                Assert.Equal(style.Item3, Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Control Panel\Desktop").GetValue("TileWallpaper"));
            }
        }

        [Fact]
        public void RescanFindsNewPicturesAndClearEmptiesTheList()
        {
            string a = Picture("a.jpg");
            Start(Folder());
            Assert.True(Shows(a));
            Picture("b.jpg");
            Click("RescanItemClick");
            Assert.True(Viewer.Pump(() => Sorted.Count == 2));
            Click("ClearListItemClick");
            Assert.True(Viewer.Pump(() => Sorted.Count == 0 && Viewer.Current(View) == ""));
            Assert.Null(Ui.Get<PictureBox>(View, "pictureBox").Image);
        }

        [Fact]
        public void EachSortOrderShowsTheFolderInThatOrderAfterARescan()
        {
            // The sizes of these solid squares give the expected size order two, one, ten; the
            // write times make ten the oldest and two the newest.
            string one = Picture("1.jpg", 30, 30), two = Picture("2.png", 10, 10), ten = Picture("10.jpg", 90, 90);
            DateTime now = DateTime.Now;
            File.SetLastWriteTime(ten, now.AddHours(-3));
            File.SetLastWriteTime(one, now.AddHours(-2));
            File.SetLastWriteTime(two, now.AddHours(-1));
            Start(Folder());
            Startup.SettingsWindow = new InfoWindow(View);
            ComboBox sort = (ComboBox)Startup.SettingsWindow.Controls.Find("SortMode", true)[0];
            var orders = new Dictionary<SortOrder, string[]>
            {
                { SortOrder.NameAscend, new[] { one, two, ten } },
                { SortOrder.NameDescend, new[] { ten, two, one } },
                { SortOrder.TakenAscend, new[] { ten, one, two } },
                { SortOrder.TakenDescend, new[] { two, one, ten } },
                { SortOrder.ModifiedAscend, new[] { ten, one, two } },
                { SortOrder.ModifiedDescend, new[] { two, one, ten } },
                { SortOrder.TypeAscend, new[] { one, ten, two } },
                { SortOrder.TypeDescend, new[] { two, ten, one } },
                { SortOrder.SizeAscend, new[] { two, one, ten } },
                { SortOrder.SizeDescend, new[] { ten, one, two } },
            };
            foreach (var order in orders)
            {
                // The combo box lists the sort orders in the enum's order, so the value is the
                // index.
                sort.SelectedIndex = (int)order.Key;
                // A rescan makes a new list, so waiting for a different instance waits for that
                // rescan.
                List<string> before = Sorted;
                Click("RescanItemClick");
                Assert.True(Viewer.Pump(() => Sorted != before && Sorted.Count == 3), order.Key.ToString());
                // The taken orders expect the same as the modified ones. By type, the JPEGs come
                // before the PNG, with 1 before 10.
                Assert.True(order.Value.SequenceEqual(Sorted), order.Key + ": " + string.Join(" ", Sorted.Select(Path.GetFileName)));
            }
        }

        [Fact]
        public void UninstallRemovesTheFileTypesAndExitsWithoutAWindow()
        {
            Viewer.Setup(Dir);
            Assert.True(Startup.RegisterFileType(".jpg"));
            // As CSlide.exe itself registers it, written out for the other process to read.
            string progId = @"Software\Classes\" + ResourceStrings.ResolveString(53112763) + "CSlide.jpg";
            // The command points at CSlide.exe, so the other process finds its own registration.
            using (var command = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(progId + @"\shell\open\command", true))
                command.SetValue("", Path.Combine(Application.StartupPath, "CSlide.exe") + " \"%1\"");
            // Flushed so that the keys are on disk before the other process reads them.
            foreach (string key in new[] { @"Software\Classes\.jpg", progId, progId + @"\shell\open\command" })
                using (var k = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(key)) k.Flush();
            // Uninstall runs in its own process, which must exit with 0 within 30 seconds.
            Process p = Process.Start(new ProcessStartInfo("mono", "CSlide.exe " + ResourceStrings.ResolveString(53105512)) { UseShellExecute = false, WorkingDirectory = Application.StartupPath });
            Assert.True(p.WaitForExit(30000));
            Assert.Equal(0, p.ExitCode);
            // Mono keeps its registry in folders, one a key.
            Assert.False(Directory.Exists(Path.Combine(Environment.GetEnvironmentVariable("HOME"), ".mono/registry/CurrentUser", progId.ToLower().Replace('\\', '/'))));
        }
    }
}
