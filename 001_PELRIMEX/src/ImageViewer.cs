/*
 * Runs a single-window image viewer that builds a playlist from command-line arguments, a watched
 * command file, drag and drop or a folder dialog, then shows one image at a time with slideshow,
 * shuffle, zoom, per-folder jumps, delete-to-trash and wallpaper actions. Scans run on scanWorker,
 * which sends batches of paths back to the UI thread, where they are appended to sortedFiles and
 * inserted at random into shuffledFiles. The shared state is index, imageCount, currentFile and
 * the loading flag. Every navigation path goes through BeginLoad, then a Find helper that drops
 * missing files from both lists, then LoadImage, and finally ShowLoadedImage or ShowError. A scan
 * must be requested through scanPending and scanTimer, so that any running scan is cancelled
 * before the lists are reset.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// Main viewer form; window chrome, snapping and pinning (Pin, PinForm, DoSnap, Fullscreen,
/// SafeLocation) come from the base form.
/// </summary>
public sealed class ImageViewer: PELRIMEX.Com.SnapForm {
	/// <summary>
	/// Counts slideshow timer ticks (1000 ms each) since the current image appeared;
	/// HandleSlideshowTick advances when it reaches Startup.SlideshowInterval.
	/// </summary>
	private Int32 tickCount;
	/// <summary>
	/// Number of paths in each list, kept in step by hand: +1 per shuffled insert, -1 per removal;
	/// navigation uses it as the bound instead of List.Count.
	/// </summary>
	private Int32 imageCount;
	/// <summary>
	/// Natural pixel width and height of the current image, read in ShowLoadedImage and used by all
	/// zoom and fit arithmetic.
	/// </summary>
	private Int32 imageWidth;
	private Int32 imageHeight;
	/// <summary>
	/// Position and size at which PadIcon draws an icon inside blankImage; both are set by
	/// CreateBlankIcon.
	/// </summary>
	private Int32 iconOffset;
	private Int32 iconSize;
	/// <summary>
	/// Menu items are marked by reference: an item whose Image is checkImage counts as checked,
	/// blankImage as unchecked, and ApplyIcons relies on that identity.
	/// </summary>
	private Bitmap checkImage;
	private Bitmap blankImage;
	/// <summary>
	/// Set when a scan starts; scanTimer keeps ticking until the first batch arrives, then shows
	/// the first image.
	/// </summary>
	private Boolean awaitingFirstImage;
	/// <summary>
	/// Requests a new scan; HandleScanTimerTick cancels any running scan first and starts the new
	/// one only when the worker is idle.
	/// </summary>
	private Boolean scanPending;
	private Boolean shuffle;
	private Boolean draggingImage;
	/// <summary>
	/// True from BeginLoad until ShowLoadedImage or ClearImage (ShowError goes through ClearImage),
	/// so navigation is ignored while an image is decoding.
	/// </summary>
	private Boolean loading;
	/// <summary>
	/// KeyDown repeats while a key is held; these flags let toggling keys act once per press and
	/// are cleared in HandleKeyUp.
	/// </summary>
	private Boolean deleteHandled;
	private Boolean keyHandled;
	/// <summary>
	/// Must be true for DeleteCurrent to act; deleteArmTimer sets it about a second after
	/// activation, once the pointer is off the delete button, and deactivation clears it.
	/// </summary>
	private Boolean deleteArmed;
	/// <summary>
	/// Current scale relative to natural size; fitZoom is the scale FitImageToWindow chose and is
	/// the floor for ZoomOut.
	/// </summary>
	private Double zoom;
	private Double fitZoom;
	/// <summary>
	/// Point inside pictureBox where a drag grabbed the image; DragImage subtracts it so the image
	/// does not jump to the pointer.
	/// </summary>
	private Point dragOffset;
	private IContainer components;
	private PictureBox pictureBox;
	private BackgroundWorker scanWorker;
	private Timer slideshowTimer;
	private Timer scanTimer;
	private MenuStrip toolbar;
	private ToolStripMenuItem previousItem;
	private ToolStripMenuItem nextItem;
	private ToolStripMenuItem deleteItem;
	private ToolStripMenuItem shuffleItem;
	private ToolStripMenuItem openItem;
	private ToolStripMenuItem menuItem;
	private ContextMenuStrip imageContextMenu;
	private ToolStripMenuItem revealItem;
	private ToolStripSeparator contextSeparator3;
	private ToolStripMenuItem wallpaperItem;
	private ContextMenuStrip mainMenu;
	private ToolStripMenuItem slideshowItem;
	private ToolStripSeparator menuSeparator2;
	private ToolStripSeparator menuSeparator1;
	private ToolStripMenuItem centerItem;
	private ToolStripMenuItem tileItem;
	private ToolStripMenuItem stretchItem;
	private ToolStripMenuItem fitItem;
	private ToolStripMenuItem fillItem;
	private ToolStripMenuItem intervalItem;
	private ToolStripMenuItem interval5Item;
	private ToolStripMenuItem interval10Item;
	private ToolStripMenuItem interval30Item;
	private ToolStripSeparator intervalSeparator;
	private ToolStripTextBox intervalTextBox;
	private ToolStripMenuItem interval20Item;
	private Label errorLabel;
	private Label toolbarBorder;
	private ToolStripMenuItem zoomItem;
	private Panel imagePanel;
	private ContextMenuStrip zoomMenu;
	private ToolStripMenuItem zoomInItem;
	private ToolStripMenuItem zoomOutItem;
	private ToolStripSeparator zoomSeparator;
	private ToolStripMenuItem zoomFitItem;
	private ToolStripMenuItem actualSizeItem;
	private FileSystemWatcher commandWatcher;
	private Timer startupTimer;
	private Timer commandTimer;
	private ToolStripMenuItem openTrashItem;
	private Timer activateTimer;
	private ToolStripSeparator contextSeparator1;
	private ToolStripMenuItem copyImageItem;
	private ToolStripMenuItem copyFileItem;
	private ToolStripMenuItem copyPathItem;
	private ToolStripSeparator contextSeparator2;
	private ToolStripMenuItem removeItem;
	private ToolStripMenuItem deleteFileItem;
	private Timer clearTimer;
	private ToolStripMenuItem folderStartItem;
	private ToolStripMenuItem folderEndItem;
	private Timer cursorTimer;
	private ToolStripMenuItem infoItem;
	private ToolStripMenuItem colorItem;
	private ToolStripMenuItem grayscaleItem;
	private ToolStripSeparator colorSeparator;
	private ToolStripMenuItem loaderOptionItem;
	private ToolStripMenuItem openWithItem;
	private ToolStripMenuItem listItem;
	private ToolStripMenuItem rescanItem;
	private ToolStripMenuItem clearListItem;
	private Timer deleteArmTimer;
	public ToolStripMenuItem hideMenuItem;
	private ToolStripMenuItem optionsItem;
	private ToolStripMenuItem fullScreenItem;
	private ToolStripSeparator menuSeparator3;
	public ToolStripMenuItem minimizeItem;
	private Label loadingLabel;
	/// <summary>
	/// The same paths in two orders; index points into shuffledFiles when shuffle is on, otherwise
	/// into sortedFiles.
	/// </summary>
	private List<String> sortedFiles = new List<String>();
	private List<String> shuffledFiles = new List<String>();
	private List<String> batch = new List<String>();
	/// <summary>
	/// Cache of drive prefixes (for example "C:") already confirmed to have a recycle bin; negative
	/// answers are not cached and are queried again.
	/// </summary>
	private List<String> recycleDrives = new List<String>();
	/// <summary>
	/// Path of the displayed image, empty when nothing is shown; pendingFile holds the path being
	/// loaded until it succeeds, and startFile names the file to open first after a scan.
	/// </summary>
	private String currentFile = String.Empty;
	private String startFile = String.Empty;
	private String pendingFile = String.Empty;
	private String newLine = Environment.NewLine;
	private String separator = Startup.Separator;
	/// <summary>
	/// Position of the last shown image in the active list; -1 means nothing shown yet, so ShowNext
	/// starts at 0.
	/// </summary>
	private Int32 index = -1;
	/// <summary>
	/// Only the first nine toolbar items (openItem through deleteItem) get shared padding, colors,
	/// style and text relation; hideMenuItem and menuItem are handled separately.
	/// </summary>
	private Int32 toolbarItemCount = 9;
	/// <summary>
	/// Screen sizes are captured once when the form is created and compared against image sizes to
	/// mark matching wallpaper options.
	/// </summary>
	private static Rectangle virtualScreen = SystemInformation.VirtualScreen;
	private Int32 virtualWidth = virtualScreen.Width;
	private Int32 virtualHeight = virtualScreen.Height;
	private static Rectangle primaryScreen = Screen.PrimaryScreen.Bounds;
	private Int32 screenWidth = primaryScreen.Width;
	private Int32 screenHeight = primaryScreen.Height;
	/// <summary>
	/// Mirrors whether Cursor.Hide was called, so Show and Hide stay paired; Windows counts these
	/// calls, and an extra Hide would need an extra Show.
	/// </summary>
	private Boolean cursorVisible = true;
	private Point lastMousePosition = new Point(0, 0);
	public ImageViewer() {
		InitializeComponent();
		this.Icon = Resources2.AppIcon();
		this.Font = Startup.GetUiFont();
		// The loading label uses the UI font enlarged by 5 points, made bold only if the family
		// supports it.
		var titleFont = new Font(this.Font.FontFamily.Name, this.Font.SizeInPoints + 5F);
		if (titleFont.FontFamily.IsStyleAvailable(FontStyle.Bold))
		{
			titleFont = new Font(titleFont, FontStyle.Bold);
		}

		loadingLabel.Font = titleFont;
		try
		{
			// Fit and Fill wallpaper styles are hidden on Windows XP; if the version check throws,
			// the error is shown and construction goes on with both items visible.
			fillItem.Visible = fitItem.Visible = !(WindowsVersionDetector.GetWindowsVersion() == WindowsVersionDetector.WindowsVersion.WindowsXP);
		}
		catch (Exception ex)
		{
			MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		SetTitle(Application.ProductName);
		SafeLocation = Startup.WindowLocation;
		Border = Startup.ShowBorder;
		TitleBar = Startup.ShowTitleBar;
		this.ShowInTaskbar = Startup.ShowInTaskbar;
		// The zoom label starts at zero, formatted with a resolved format string plus a suffix,
		// until FitImageToWindow sets a real value.
		zoomItem.Text = Decimal.Zero.ToString(ResourceStrings.ResolveString(53108179)) + ResourceStrings.ResolveString(53108197);
		CreateBlankIcon();
		// Must follow CreateBlankIcon, because PadIcon copies blankImage and draws at iconOffset
		// and iconSize.
		this.checkImage = PadIcon(Resources2.OkIcon());
		intervalTextBox.Text = Startup.SlideshowInterval.ToString();
		if (Startup.ViewMode == ColorMode.Grayscale)
		{
			grayscaleItem.Image = this.checkImage;
		}

		// With either the border or the title bar hidden, the toolbar's close item is the
		// remaining visible way to close the window.
		if (!Startup.ShowBorder || !Startup.ShowTitleBar)
		{
			hideMenuItem.Visible = true;
		}

		minimizeItem.Enabled = Startup.ShowInTaskbar;
		// Opacity is stored as a percentage: 85 becomes 0.85.
		this.Opacity = Startup.Opacity / 100D;
		SnapToEdges = Startup.SnapToEdges;
		this.Pin = (PELRIMEX.Com.PinMode)Startup.PinSide;
		PinForm();
		if (Startup.AutoHideToolbar)
		{
			toolbarBorder.Visible = toolbar.Visible = false;
		}
		else
		{
			toolbarBorder.Visible = toolbar.Visible = true;
			// WinForms docks controls starting from the back of the z-order, so sending the
			// toolbar back lets it claim its edge before imagePanel fills the rest.
			toolbar.SendToBack();
		}

		slideshowTimer.Enabled = Startup.StartPlaying;
		shuffle = Startup.StartShuffled;
		if (Startup.AutoRotate)
		{
			loaderOptionItem.Image = this.checkImage;
		}

		// These must run after the settings above, because they read toolbar position, display
		// style and fonts from Startup.
		ApplyMenuLayout();
		ApplyDisplayStyle();
		ApplyMenuVisibility();
		ApplyFonts();
		ApplyTextRelation();
		this.ApplyTheme(true);
		// Watches the settings folder for writes to the command file; HandleCommandFileChanged
		// reacts.
		commandWatcher.Path = Startup.SettingsFolder;
	}

	/// <summary>
	/// Adds an extended window style bit to the parameters built by the base form; it takes effect
	/// when the window handle is created.
	/// </summary>
	protected override CreateParams CreateParams
	{
		get
		{
			var createParams = base.CreateParams;
			createParams.ExStyle |= 0x02000000;
			return createParams;
		}
	}

	private void HandleShown(Object sender, EventArgs e) {
		// Runs after the first display. The saved size is applied here, then fullscreen wins over
		// maximized if both are set.
		SafeClientSize = Startup.WindowSize;
		if (Startup.StartFullscreen)
		{
			ToggleFullScreen();
		}
		else if (Startup.StartMaximized)
		{
			Maximized = true;
		}

		if (Startup.ArgCount > 1)
		{
			var extensions = Startup.GetSelectedExtensions();
			Int32 extensionCount = extensions.Count;
			Int32 argIndex;
			var selection = new ScanSelection();
			// When the first argument equals a specific marker string, it is skipped and paths
			// start at the second argument.
			if (Startup.CommandArgs[1] == ResourceStrings.ResolveString(53103675))
			{
				argIndex = 2;
			}
			else
			{
				argIndex = 1;
			}

			// Each argument becomes a folder if it is a directory, otherwise a file if it ends
			// with a selected extension and exists; the inner loop stops at the first matching
			// extension, so a file is added at most once.
			while (argIndex < Startup.ArgCount)
			{
				if (Startup.IsDirectory(Startup.CommandArgs[argIndex]))
				{
					selection.Folders.Add(Startup.CommandArgs[argIndex]);
				}
				else
				{
					for (Int32 i = 0; i < extensionCount; i++)
					{
						if (Startup.CommandArgs[argIndex].EndsWith(extensions[i], StringComparison.OrdinalIgnoreCase))
						{
							if (!File.Exists(Startup.CommandArgs[argIndex]))
							{
								break;
							}

							selection.Files.Add(Startup.CommandArgs[argIndex]);
							break;
						}
					}
				}

				argIndex += 1;
			}

			LoadSelection(selection);
		}
		else if (Startup.KeepHistory)
		{
			LoadSelection(Startup.History);
		}

		// Startup.CommandGate is disposed one second after the window is shown.
		startupTimer.Enabled = true;
		if (Startup.UsingLegacyFolder)
		{
			ToggleInfoWindow();
		}
	}

	private void HandleKeyDown(Object sender, KeyEventArgs e) {
		// The first switch runs only with no modifier held. Left, Right, Up and Down are not
		// guarded by keyHandled, so holding them repeats navigation, but ShowNext and the folder
		// jumps ignore presses while loading.
		if (!e.Alt && !e.Control && !e.Shift)
		{
			switch (e.KeyCode)
			{
				case Keys.Escape:
					if (Fullscreen && !keyHandled)
					{
						keyHandled = true;
						ToggleFullScreen();
					}

					break;
				case Keys.Home:
					if (!keyHandled)
					{
						keyHandled = true;
						GoToFolderStart();
					}

					break;
				case Keys.Left:
					ShowPrevious();
					break;
				case Keys.End:
					if (!keyHandled)
					{
						keyHandled = true;
						GoToFolderEnd();
					}

					break;
				// Up jumps to the next folder and Down to the previous one.
				case Keys.Up:
					GoToNextFolder();
					break;
				case Keys.Right:
					ShowNext();
					break;
				case Keys.Down:
					GoToPreviousFolder();
					break;
				case Keys.Delete:
					// Plain Delete only removes the entry from the list; the file stays on disk.
					// It is blocked while the context menu is open.
					if (!imageContextMenu.Visible && !keyHandled)
					{
						keyHandled = true;
						RemoveCurrent();
					}

					break;
				case Keys.Space:
					if (!keyHandled)
					{
						keyHandled = true;
						ToggleSlideshow();
					}

					break;
				case Keys.M:
					this.WindowState = FormWindowState.Minimized;
					break;
				case Keys.I:
					OpenWith();
					break;
				case Keys.F1:
					cursorTimer.Enabled = false;
					ShowCursor();
					ShowAbout(true);
					cursorTimer.Enabled = true;
					break;
				case Keys.F2:
					ToggleInfoWindow();
					break;
				case Keys.F4:
					if (!String.IsNullOrEmpty(currentFile))
					{
						ExplorerShell.RevealInExplorer(currentFile);
					}

					break;
				case Keys.F5:
					OpenTrashFolder();
					break;
				case Keys.F11:
					if (!keyHandled)
					{
						keyHandled = true;
						ToggleFullScreen();
					}

					break;
			}
		}
		else if (e.Control)
		{
			// Any Control combination, including Control+Shift, reaches this branch; while
			// loading, the half-drawn image is replaced by the loading label first.
			if (loading)
			{
				ShowLoadingIndicator();
			}

			switch (e.KeyCode)
			{
				case Keys.Delete:
					// Control+Delete sends the file to trash; deleteHandled stops a held key from
					// deleting the following images too.
					if (!imageContextMenu.Visible && !deleteHandled && !keyHandled)
					{
						keyHandled = true;
						DeleteCurrent();
						deleteHandled = true;
					}

					break;
				case Keys.C:
					if (!imageContextMenu.Visible)
					{
						CopyImage();
					}

					break;
			}
		}
	}

	private void HandleKeyUp(Object sender, KeyEventArgs e) {
		// Releasing any key re-enables the once-per-press actions.
		keyHandled = deleteHandled = false;
	}

	private void HandleActivated(Object sender, EventArgs e) {
		// Arming is delayed after activation so that the click that activated the window cannot
		// act as a delete.
		deleteArmTimer.Enabled = true;
	}

	private void HandleDeactivate(Object sender, EventArgs e) {
		// Losing focus disarms deletion and clears the key guard, so a key released in another
		// window does not leave keyHandled stuck.
		deleteArmed = keyHandled = false;
	}

	private void HandleFormClosing(Object sender, FormClosingEventArgs e) {
		// The close is cancelled while settings are saved and resources released, and allowed
		// again at the end; cleanup failures on files are ignored.
		e.Cancel = true;
		Startup.WindowSize = SafeClientSize;
		Startup.WindowLocation = SafeLocation;
		Startup.StartMaximized = this.Maximized;
		Startup.SaveSettings();
		scanWorker.Dispose();
		ShowCursor();
		commandWatcher.Dispose();
		try
		{
			// File.Create truncates the command file to zero length, so HandleCommandTimerTick
			// finds it empty if it fires later.
			File.Create(Startup.SettingsFolder + ResourceStrings.ResolveString(53108221)).Dispose();
		}
		catch
		{
		}

		// Without history, the stored selection file is deleted so the next start opens empty.
		if (!Startup.KeepHistory)
		{
			try
			{
				File.Delete(Startup.SettingsFolder + ResourceStrings.ResolveString(53108210));
			}
			catch
			{
			}
		}

		// When launched with exactly a marker argument and a path inside the temp folder, that
		// temporary file is deleted on exit.
		if (Startup.ArgCount == 3 && Startup.CommandArgs[1] == ResourceStrings.ResolveString(53108099) && Startup.CommandArgs[2].StartsWith(Path.GetTempPath()))
		{
			try
			{
				File.Delete(Startup.CommandArgs[2]);
			}
			catch
			{
			}
		}

		e.Cancel = false;
	}

	private void HandleCommandFileChanged(Object sender, FileSystemEventArgs e) {
		// Restarting the timer debounces bursts of write events, so several writes within one
		// timer interval (100 ms by default) lead to a single read.
		commandTimer.Enabled = false;
		commandTimer.Enabled = true;
	}

	/// <summary>
	/// Reads the command file one path per line and applies the same rules as the command line. An
	/// empty file still calls LoadSelection, which replaces Startup.History with the empty
	/// selection but loads nothing.
	/// </summary>
	private void HandleCommandTimerTick(Object sender, EventArgs e) {
		commandTimer.Enabled = false;
		var selection = new ScanSelection();
		try
		{
			var reader = new StreamReader(Startup.SettingsFolder + ResourceStrings.ResolveString(53108221));
			try
			{
				if (reader.BaseStream.Length > 0L)
				{
					var extensions = Startup.GetSelectedExtensions();
					Int32 extensionCount = extensions.Count;
					while (!reader.EndOfStream)
					{
						String line;
						if (Startup.IsDirectory(line = reader.ReadLine()))
						{
							selection.Folders.Add(line);
						}
						else
						{
							for (Int32 i = 0; i < extensionCount; i++)
							{
								if (line.EndsWith(extensions[i], StringComparison.OrdinalIgnoreCase))
								{
									if (!File.Exists(line))
									{
										break;
									}

									selection.Files.Add(line);
									break;
								}
							}
						}
					}
				}
			}
			finally
			{
				// The reader is disposed on every path, so the file is not held open between
				// writes.
				if (reader != null)
					reader.Dispose();
			}
		}
		catch (Exception ex)
		{
			MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		LoadSelection(selection);
		// True asks SingleInstance to force the window to the foreground.
		RaiseWindow(true);
	}

	private void HandleStartupTimerTick(Object sender, EventArgs e) {
		startupTimer.Enabled = false;
		Startup.CommandGate.Dispose();
	}

	/// <summary>
	/// Runs every scanTimer interval in two phases. While a scan is pending, it cancels a busy
	/// worker and returns, trying again next tick; once the worker is idle, it resets both lists
	/// and starts a FileScanner over Startup.History. In the second phase it waits until the first
	/// batch has arrived.
	/// </summary>
	private void HandleScanTimerTick(Object sender, EventArgs e) {
		if (scanPending)
		{
			// While a cancellation is still being processed, nothing is done and the next tick
			// retries.
			if (!scanWorker.CancellationPending)
			{
				if (scanWorker.IsBusy)
				{
					scanWorker.CancelAsync();
					return;
				}

				sortedFiles = new List<String>();
				shuffledFiles = new List<String>();
				imageCount = tickCount = 0;
				index = -1;
				scanWorker.RunWorkerAsync(new FileScanner(Startup.History, scanWorker));
				awaitingFirstImage = true;
				scanPending = false;
			}
		}
		else if (awaitingFirstImage && sortedFiles.Count > 0)
		{
			awaitingFirstImage = scanTimer.Enabled = false;
			if (!String.IsNullOrEmpty(startFile))
			{
				// Setting index to one before startFile makes ShowNext land on it. For example, if
				// startFile sits at position 3, index becomes 2 and ShowNext shows 3.
				if (shuffle)
				{
					index = shuffledFiles.IndexOf(startFile) - 1;
				}
				else
				{
					index = sortedFiles.IndexOf(startFile) - 1;
				}

				startFile = String.Empty;
			}

			ShowNext();
		}
	}

	/// <summary>
	/// Uses the same cancel-then-retry loop as the scan timer; the lists are emptied only after the
	/// worker has stopped, so a late progress batch cannot refill them.
	/// </summary>
	private void HandleClearTimerTick(Object sender, EventArgs e) {
		if (!scanWorker.CancellationPending)
		{
			if (scanWorker.IsBusy)
			{
				scanWorker.CancelAsync();
				return;
			}

			clearTimer.Enabled = false;
			sortedFiles = new List<String>();
			shuffledFiles = new List<String>();
			imageCount = tickCount = 0;
			index = -1;
			zoomItem.Text = Decimal.Zero.ToString(ResourceStrings.ResolveString(53108179)) + ResourceStrings.ResolveString(53108197);
			ClearImage();
		}
	}

	private void HandleSlideshowTick(Object sender, EventArgs e) {
		// The count pauses while loading, while the pointer is on the delete button or Control is
		// held, while the context menu is open, and while the image is zoomed (hand cursor).
		if (!loading && !IsOverDeleteButton() && !imageContextMenu.Visible && pictureBox.Cursor == Cursors.Default)
		{
			// With an interval of 10, the tenth counted tick advances; ShowLoadedImage then resets
			// the count to 0.
			if (++tickCount == Startup.SlideshowInterval)
			{
				ShowNext();
			}
		}
	}

	private void HandleCursorTimerTick(Object sender, EventArgs e) {
		if (Startup.HideIdleCursor)
		{
			// The cursor is hidden only after it has stayed still for a whole tick (1 s), in an
			// active fullscreen or maximized window, over the image panel but not the toolbar,
			// with no menu open.
			if (lastMousePosition.Equals(Control.MousePosition))
			{
				if (cursorVisible && !IsMenuOpen() && Form.ActiveForm == this)
				{
					Point clientPoint = this.PointToClient(Control.MousePosition);
					var pointer = new Rectangle(clientPoint.X, clientPoint.Y, 1, 1);
					if (Fullscreen || this.Maximized)
					{
						if (imagePanel.Bounds.IntersectsWith(pointer))
						{
							if (!toolbar.Bounds.IntersectsWith(pointer))
							{
								Cursor.Hide();
								cursorVisible = false;
							}
						}
					}
				}
			}
			else
			{
				// Any movement restarts the idle wait from the new position.
				lastMousePosition = Control.MousePosition;
			}
		}
	}

	private void HandleActivateTimerTick(Object sender, EventArgs e) {
		// One-shot timer started by RaiseWindow that restores a minimized window and activates it
		// again after the current message has been handled.
		activateTimer.Enabled = false;
		if (this.WindowState == FormWindowState.Minimized)
		{
			this.WindowState = FormWindowState.Normal;
		}

		this.Activate();
	}

	private void HandleDeleteArmTimerTick(Object sender, EventArgs e) {
		// Arms only once the pointer has left the delete button (and Control is released);
		// otherwise it keeps ticking each second.
		if (!IsOverDeleteButton())
		{
			deleteArmTimer.Enabled = false;
			deleteArmed = true;
		}
	}

	public void ApplyTheme(Boolean applyIcons) {
		toolbarBorder.BackColor = Startup.ShadowColor;
		errorLabel.BackColor = Startup.BackColor;
		imagePanel.BackColor = loadingLabel.BackColor = Startup.BorderColor;
		if (Startup.IsDefaultAccent())
		{
			loadingLabel.ForeColor = Startup.DefaultAccentColor;
		}
		else
		{
			loadingLabel.ForeColor = Startup.AccentColor;
		}

		ApplyForeColors();
		ApplyMenuColors();
		if (applyIcons)
		{
			ApplyIcons();
		}

		ApplyControlColors();
		// All four strips share one renderer built from the current colors, so it is rebuilt after
		// every theme change.
		this.toolbar.Renderer = this.imageContextMenu.Renderer = this.mainMenu.Renderer = this.zoomMenu.Renderer = new ToolStripProfessionalRenderer(new ColorTable());
		intervalTextBox.BackColor = Startup.BackColor;
	}

	public void RaiseWindow(Boolean forceForeground) {
		this.BringToFront();
		if (forceForeground)
		{
			SingleInstance.ForceForeground();
		}

		this.Activate();
		activateTimer.Enabled = true;
	}

	private void LoadSelection(ScanSelection selection) {
		// The selection is stored as history first, even when it is empty.
		Startup.History = selection;
		Int32 folderCount = selection.Folders.Count;
		Int32 fileCount = selection.Files.Count;
		if (folderCount > 0 || fileCount > 0)
		{
			// Several loose files with no folder are inserted into the current list without a
			// scan. A single file, or anything with folders, starts a full scan; a single file
			// also becomes startFile, so display begins there once it appears.
			if (folderCount == 0 && fileCount > 1)
			{
				AddFiles(selection.Files);
			}
			else
			{
				if (folderCount == 0 && fileCount == 1)
				{
					startFile = selection.Files[0];
				}

				PrepareScan(true);
			}
		}
	}

	private void AddFiles(List<String> files) {
		PrepareScan(false);
		// The sorted files go in right after the current position, so ShowNext shows the first
		// added file next.
		sortedFiles.InsertRange(index + 1, Startup.SortPaths(files));
		var random = new Random();
		foreach (String file in files)
		{
			// Each file goes to a random slot in [0, imageCount) before imageCount is incremented;
			// the first insert into an empty list calls Next(0), which returns 0.
			shuffledFiles.Insert(random.Next(imageCount++), file);
		}

		ShowNext();
	}

	private void PrepareScan(Boolean startScan) {
		CenterImage();
		ShowLoadingIndicator();
		if (startScan)
		{
			// Setting scanPending hands the work to HandleScanTimerTick, which resets the lists
			// and starts the worker.
			scanTimer.Enabled = scanPending = true;
		}
	}

	private Boolean IsMenuOpen() {
		return mainMenu.Visible || imageContextMenu.Visible || zoomMenu.Visible;
	}

	public void SetChromeHidden(Boolean hidden) {
		// The assignment stores the setting and tests it. The panel or the toolbar is sent back to
		// fix docking order, and the image is refit to the new client area.
		if (Startup.AutoHideToolbar = hidden)
		{
			toolbarBorder.Visible = toolbar.Visible = false;
			imagePanel.SendToBack();
		}
		else
		{
			toolbarBorder.Visible = toolbar.Visible = true;
			toolbar.SendToBack();
		}

		FitImageToWindow();
	}

	private void UpdateToolbarVisibility() {
		if (Startup.AutoHideToolbar)
		{
			Point clientPoint = this.PointToClient(Control.MousePosition);
			Rectangle bounds = toolbar.Bounds;
			// The toolbar keeps its last Bounds while hidden, so it reappears when the pointer
			// comes within 10 px of where it sits; it is hidden again only when no menu is open.
			if (bounds.IntersectsWith(new Rectangle(clientPoint.X - 10, clientPoint.Y - 10, 20, 20)))
			{
				toolbarBorder.Visible = toolbar.Visible = true;
			}
			else if (!IsMenuOpen())
			{
				toolbarBorder.Visible = toolbar.Visible = false;
			}
		}
	}

	public void ApplyMenuLayout() {
		// Position 0 docks the toolbar at the top with 1 px vertical padding; the other positions
		// use 7. The two right-aligned items then get 9, or 1 at the top.
		Int32 verticalPadding = 7;
		switch (Startup.ToolbarPosition)
		{
			case 0:
				menuItem.DropDownDirection = ToolStripDropDownDirection.BelowLeft;
				this.toolbar.Dock = this.toolbarBorder.Dock = DockStyle.Top;
				this.toolbarBorder.Height = 1;
				verticalPadding = 1;
				menuItem.ImageAlign = hideMenuItem.ImageAlign = ContentAlignment.TopCenter;
				break;
			case 1:
				menuItem.DropDownDirection = ToolStripDropDownDirection.AboveLeft;
				this.toolbar.Dock = this.toolbarBorder.Dock = DockStyle.Bottom;
				this.toolbarBorder.Height = 1;
				menuItem.ImageAlign = hideMenuItem.ImageAlign = ContentAlignment.MiddleCenter;
				break;
			case 2:
				menuItem.DropDownDirection = ToolStripDropDownDirection.AboveRight;
				this.toolbar.Dock = this.toolbarBorder.Dock = DockStyle.Left;
				this.toolbarBorder.Width = 1;
				menuItem.ImageAlign = hideMenuItem.ImageAlign = ContentAlignment.MiddleLeft;
				break;
			case 3:
				menuItem.DropDownDirection = ToolStripDropDownDirection.AboveLeft;
				this.toolbar.Dock = this.toolbarBorder.Dock = DockStyle.Right;
				this.toolbarBorder.Width = 1;
				menuItem.ImageAlign = hideMenuItem.ImageAlign = ContentAlignment.MiddleRight;
				break;
		}

		for (Int32 i = 0; i < toolbarItemCount; i++)
		{
			toolbar.Items[i].Padding = new Padding(7, verticalPadding, 7, verticalPadding);
		}

		if (verticalPadding != 1)
		{
			verticalPadding = 9;
		}

		menuItem.Padding = new Padding(9, verticalPadding, 9, verticalPadding);
		hideMenuItem.Padding = new Padding(9, verticalPadding, 9, verticalPadding);
	}

	public void ApplyMenuVisibility() {
		openItem.Visible = Startup.ShowOpenButton;
		folderStartItem.Visible = folderEndItem.Visible = Startup.ShowFolderButtons;
		shuffleItem.Visible = Startup.ShowShuffleButton;
		zoomItem.Visible = Startup.ShowZoomButton;
		deleteItem.Visible = Startup.ShowDeleteButton;
	}

	private void ApplyFonts() {
		this.intervalTextBox.Font = mainMenu.Font = imageContextMenu.Font = this.zoomMenu.Font = this.toolbar.Font = Startup.GetUiFont();
	}

	/// <summary>
	/// When the slideshow is stopped, horizontal padding is added so the item keeps the width of
	/// its running-state label. For example, if the running text is 60 px and the stopped text 40
	/// px, the difference of 20 gives 17 px on each side; a difference of 21 gives 18 on the left
	/// and 17 on the right.
	/// </summary>
	public void UpdateSlideshowItem() {
		Int32 verticalPadding = 7;
		if (Startup.ToolbarPosition == 0)
		{
			verticalPadding = 1;
		}

		if (slideshowTimer.Enabled)
		{
			slideshowItem.Text = ResourceStrings.ResolveString(53108114);
			slideshowItem.Padding = new Padding(7, verticalPadding, 7, verticalPadding);
		}
		else
		{
			slideshowItem.Text = ResourceStrings.ResolveString(53102592);
			var textSize = TextRenderer.MeasureText(ResourceStrings.ResolveString(53108114), slideshowItem.Font);
			var runningWidth = textSize.Width;
			// No extra padding in image-only style, or when the icon is already wider than the
			// running text.
			if (Startup.ToolbarDisplayStyle == 1 || Startup.ToolbarIconSize > runningWidth)
			{
				slideshowItem.Padding = new Padding(7, verticalPadding, 7, verticalPadding);
			}
			else
			{
				textSize = TextRenderer.MeasureText(ResourceStrings.ResolveString(53102592), slideshowItem.Font);
				var stoppedWidth = textSize.Width;
				// With image and text shown, the item is at least as wide as the icon, so the icon
				// width replaces the stopped text width.
				if (Startup.ToolbarDisplayStyle == 0 && Startup.ToolbarIconSize > stoppedWidth)
				{
					stoppedWidth = Startup.ToolbarIconSize;
				}

				Int32 difference = runningWidth - stoppedWidth;
				Int32 half = difference / 2;
				slideshowItem.Padding = new Padding(7 + difference - half, verticalPadding, 7 + half, verticalPadding);
			}
		}
	}

	public void RefreshMenuLayout() {
		this.ApplyFonts();
		this.UpdateSlideshowItem();
		this.ResizeIntervalBox();
	}

	private void CreateBlankIcon() {
		// Menu icons are half the toolbar icon size, clamped to 16..32. The margin grows when the
		// font is taller than the icon. For example, toolbar size 48 gives 24 and a 9 pt font
		// gives margin 6, so the bitmap is 30x30 with offset 3; icon 16 and font 20 give margin 9
		// and a 25x25 bitmap.
		var size = Startup.ToolbarIconSize / 2;
		var fontSize = (Int32) this.Font.SizeInPoints;
		if (size > 32)
		{
			size = 32;
		}
		else if (size < 16)
		{
			size = 16;
		}

		Int32 margin = size > fontSize ? size / 4 : fontSize - size + (fontSize / 4);
		blankImage = new Bitmap(size + margin, size + margin);
		iconOffset = margin / 2;
		iconSize = size;
	}

	/// <summary>
	/// Returns a new bitmap the size of blankImage with the icon scaled into the centred square at
	/// iconOffset; the source icon is left unchanged.
	/// </summary>
	private Bitmap PadIcon(Bitmap icon) {
		var padded = new Bitmap(this.blankImage);
		using (Graphics graphics = Graphics.FromImage(padded))
		{
			graphics.SmoothingMode = SmoothingMode.HighQuality;
			graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
			graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
			graphics.CompositingQuality = CompositingQuality.HighQuality;
			graphics.TextRenderingHint = TextRenderingHint.SystemDefault;
			graphics.DrawImage(icon, iconOffset, iconOffset, iconSize, iconSize);
		}

		return padded;
	}

	public void ApplyIcons() {
		this.CreateBlankIcon();
		this.UpdateSlideshowItem();
		// Every main-menu item and submenu item that is not checked gets the new blankImage, so
		// all menu text lines up at the new icon size.
		foreach (ToolStripItem item in this.mainMenu.Items)
		{
			if (item is ToolStripMenuItem)
			{
				if (item.Image == null || item.Image != this.checkImage)
				{
					item.Image = this.blankImage;
				}

				foreach (ToolStripItem subItem in ((ToolStripMenuItem) item).DropDownItems)
				{
					if (subItem is ToolStripMenuItem)
					{
						if (subItem.Image == null || subItem.Image != this.checkImage)
						{
							subItem.Image = this.blankImage;
						}
					}
				}
			}
		}

		// Size 32 uses the resource icons as they are; any other size resizes them. With a custom
		// accent, every icon is also recolored with AccentColor.
		Int32 size = Startup.ToolbarIconSize;
		if (Startup.IsDefaultAccent())
		{
			if (size != 32)
			{
				openItem.Image = ImageTools.ResizeBitmap(Resources2.LoadIcon(), size, size);
				if (slideshowTimer.Enabled)
				{
					slideshowItem.Image = ImageTools.ResizeBitmap(Resources2.PauseIcon(), size, size);
				}
				else
				{
					slideshowItem.Image = ImageTools.ResizeBitmap(Resources2.PlayIcon(), size, size);
				}

				folderStartItem.Image = ImageTools.ResizeBitmap(Resources2.LastIcon(), size, size);
				previousItem.Image = ImageTools.ResizeBitmap(Resources2.NextIcon(), size, size);
				nextItem.Image = ImageTools.ResizeBitmap(Resources2.NextIcon(), size, size);
				folderEndItem.Image = ImageTools.ResizeBitmap(Resources2.LastIcon(), size, size);
				if (shuffle)
				{
					shuffleItem.Image = ImageTools.ResizeBitmap(Resources2.ShuffleIcon(), size, size);
				}
				else
				{
					shuffleItem.Image = ImageTools.ResizeBitmap(Resources2.NormalIcon(), size, size);
				}

				zoomItem.Image = ImageTools.ResizeBitmap(Resources2.ZoomIcon(), size, size);
				deleteItem.Image = ImageTools.ResizeBitmap(Resources2.TrashIcon(), size, size);
			}
			else
			{
				openItem.Image = Resources2.LoadIcon();
				if (slideshowTimer.Enabled)
				{
					slideshowItem.Image = Resources2.PauseIcon();
				}
				else
				{
					slideshowItem.Image = Resources2.PlayIcon();
				}

				folderStartItem.Image = Resources2.LastIcon();
				previousItem.Image = Resources2.NextIcon();
				nextItem.Image = Resources2.NextIcon();
				folderEndItem.Image = Resources2.LastIcon();
				if (shuffle)
				{
					shuffleItem.Image = Resources2.ShuffleIcon();
				}
				else
				{
					shuffleItem.Image = Resources2.NormalIcon();
				}

				zoomItem.Image = Resources2.ZoomIcon();
				deleteItem.Image = Resources2.TrashIcon();
			}

			if (iconSize == 32)
			{
				menuItem.Image = Resources2.MenuIcon();
				hideMenuItem.Image = Resources2.QuitIcon();
			}
			else
			{
				menuItem.Image = ImageTools.ResizeBitmap(Resources2.MenuIcon(), iconSize, iconSize);
				hideMenuItem.Image = ImageTools.ResizeBitmap(Resources2.QuitIcon(), iconSize, iconSize);
			}

			zoomInItem.Image = this.PadIcon(Resources2.ZoomInIcon());
			zoomOutItem.Image = this.PadIcon(Resources2.ZoomOutIcon());
			infoItem.Image = this.PadIcon(Resources2.SettingsIcon());
			// checkImage is rebuilt here, after the first loop compared items against the old one.
			this.checkImage = this.PadIcon(Resources2.OkIcon());
			if (Startup.AccentFrame)
			{
				this.BackColor = Startup.DefaultAccentColor;
			}
			else
			{
				this.BackColor = Startup.ShadowColor;
			}
		}
		else
		{
			if (size != 32)
			{
				openItem.Image = ImageTools.Colorize(ImageTools.ResizeBitmap(Resources2.LoadIcon(), size, size), Startup.AccentColor, false, false, true);
				if (slideshowTimer.Enabled)
				{
					slideshowItem.Image = ImageTools.Colorize(ImageTools.ResizeBitmap(Resources2.PauseIcon(), size, size), Startup.AccentColor, false, false, true);
				}
				else
				{
					slideshowItem.Image = ImageTools.Colorize(ImageTools.ResizeBitmap(Resources2.PlayIcon(), size, size), Startup.AccentColor, false, false, true);
				}

				folderStartItem.Image = ImageTools.Colorize(ImageTools.ResizeBitmap(Resources2.LastIcon(), size, size), Startup.AccentColor, false, false, true);
				previousItem.Image = ImageTools.Colorize(ImageTools.ResizeBitmap(Resources2.NextIcon(), size, size), Startup.AccentColor, false, false, true);
				nextItem.Image = ImageTools.Colorize(ImageTools.ResizeBitmap(Resources2.NextIcon(), size, size), Startup.AccentColor, false, false, true);
				folderEndItem.Image = ImageTools.Colorize(ImageTools.ResizeBitmap(Resources2.LastIcon(), size, size), Startup.AccentColor, false, false, true);
				if (shuffle)
				{
					shuffleItem.Image = ImageTools.Colorize(ImageTools.ResizeBitmap(Resources2.ShuffleIcon(), size, size), Startup.AccentColor, false, false, true);
				}
				else
				{
					shuffleItem.Image = ImageTools.Colorize(ImageTools.ResizeBitmap(Resources2.NormalIcon(), size, size), Startup.AccentColor, true, false, true);
				}

				zoomItem.Image = ImageTools.Colorize(ImageTools.ResizeBitmap(Resources2.ZoomIcon(), size, size), Startup.AccentColor, false, false, true);
				deleteItem.Image = ImageTools.Colorize(ImageTools.ResizeBitmap(Resources2.TrashIcon(), size, size), Startup.AccentColor, false, false, true);
			}
			else
			{
				openItem.Image = ImageTools.Colorize(Resources2.LoadIcon(), Startup.AccentColor, false, false, true);
				if (slideshowTimer.Enabled)
				{
					slideshowItem.Image = ImageTools.Colorize(Resources2.PauseIcon(), Startup.AccentColor, false, false, true);
				}
				else
				{
					slideshowItem.Image = ImageTools.Colorize(Resources2.PlayIcon(), Startup.AccentColor, false, false, true);
				}

				folderStartItem.Image = ImageTools.Colorize(Resources2.LastIcon(), Startup.AccentColor, false, false, true);
				previousItem.Image = ImageTools.Colorize(Resources2.NextIcon(), Startup.AccentColor, false, false, true);
				nextItem.Image = ImageTools.Colorize(Resources2.NextIcon(), Startup.AccentColor, false, false, true);
				folderEndItem.Image = ImageTools.Colorize(Resources2.LastIcon(), Startup.AccentColor, false, false, true);
				if (shuffle)
				{
					shuffleItem.Image = ImageTools.Colorize(Resources2.ShuffleIcon(), Startup.AccentColor, false, false, true);
				}
				else
				{
					shuffleItem.Image = ImageTools.Colorize(Resources2.NormalIcon(), Startup.AccentColor, true, false, true);
				}

				zoomItem.Image = ImageTools.Colorize(Resources2.ZoomIcon(), Startup.AccentColor, false, false, true);
				deleteItem.Image = ImageTools.Colorize(Resources2.TrashIcon(), Startup.AccentColor, false, false, true);
			}

			if (iconSize == 32)
			{
				menuItem.Image = ImageTools.Colorize(Resources2.MenuIcon(), Startup.AccentColor, false, false, true);
				hideMenuItem.Image = ImageTools.Colorize(Resources2.QuitIcon(), Startup.AccentColor, false, false, true);
			}
			else
			{
				menuItem.Image = ImageTools.Colorize(ImageTools.ResizeBitmap(Resources2.MenuIcon(), iconSize, iconSize), Startup.AccentColor, false, false, true);
				hideMenuItem.Image = ImageTools.Colorize(ImageTools.ResizeBitmap(Resources2.QuitIcon(), iconSize, iconSize), Startup.AccentColor, false, false, true);
			}

			zoomInItem.Image = this.PadIcon(ImageTools.Colorize(Resources2.ZoomInIcon(), Startup.AccentColor, false, false, true));
			zoomOutItem.Image = this.PadIcon(ImageTools.Colorize(Resources2.ZoomOutIcon(), Startup.AccentColor, false, false, true));
			infoItem.Image = this.PadIcon(ImageTools.Colorize(Resources2.SettingsIcon(), Startup.AccentColor, false, false, true));
			this.checkImage = this.PadIcon(ImageTools.Colorize(Resources2.OkIcon(), Startup.AccentColor, false, false, true));
			if (Startup.AccentFrame)
			{
				this.BackColor = Startup.AccentColor;
			}
			else
			{
				this.BackColor = Startup.ShadowColor;
			}
		}

		// Start and Previous reuse the End and Next icons, mirrored horizontally.
		folderStartItem.Image.RotateFlip(RotateFlipType.RotateNoneFlipX);
		previousItem.Image.RotateFlip(RotateFlipType.RotateNoneFlipX);
		centerItem.Image = this.PadIcon(Resources2.CenterIcon());
		tileItem.Image = this.PadIcon(Resources2.TileIcon());
		stretchItem.Image = this.PadIcon(Resources2.StretchIcon());
		fitItem.Image = this.PadIcon(Resources2.FitIcon());
		fillItem.Image = this.PadIcon(Resources2.FillIcon());
		// Any entry that is not blankImage still holds the old check mark and is switched to the
		// new checkImage; the last main-menu item is skipped, keeping the settings icon set above.
		for (Int32 i = 0; i < mainMenu.Items.Count - 1; i++)
		{
			if (mainMenu.Items[i] is ToolStripMenuItem)
			{
				if (mainMenu.Items[i].Image != this.blankImage)
				{
					mainMenu.Items[i].Image = this.checkImage;
				}

				foreach (ToolStripItem subItem in ((ToolStripMenuItem) mainMenu.Items[i]).DropDownItems)
				{
					if (subItem.Image != this.blankImage)
					{
						subItem.Image = this.checkImage;
					}
				}
			}
		}

		// At 16 px or smaller, Open With shows no image at all.
		if (iconSize > 16)
		{
			openWithItem.Image = blankImage;
		}
		else
		{
			openWithItem.Image = null;
		}
	}

	protected override void OnLocationChanged(EventArgs e) {
		base.OnLocationChanged(e);
	}

	protected override void OnSizeChanged(EventArgs e) {
		base.OnSizeChanged(e);
		// Each resize refits the image, which also discards any zoom the user had set.
		FitImageToWindow();
		CenterLoadingLabel();
	}

	protected override void OnMouseWheel(MouseEventArgs e) {
		// The cursor timer is paused around the zoom so the cursor is not hidden while wheeling.
		cursorTimer.Enabled = false;
		ShowCursor();
		if (e.Delta > 0)
		{
			ZoomIn(true);
		}
		else if (e.Delta < 0)
		{
			ZoomOut(true);
		}

		cursorTimer.Enabled = true;
		base.OnMouseWheel(e);
	}

	private void LoadImage(String path) {
		// pendingFile becomes currentFile only after a successful load.
		pendingFile = path;
		// Paths with one particular extension are loaded by the PictureBox itself, asynchronously,
		// finishing in HandlePictureLoadCompleted; all others go through ImageLoader, which
		// applies the grayscale and auto-rotate settings and calls HandleImageLoaded.
		if (path.EndsWith(ResourceStrings.ResolveString(53103663), StringComparison.OrdinalIgnoreCase))
		{
			pictureBox.ImageLocation = path;
		}
		else
		{
			var loader = new ImageLoader(path, Startup.ViewMode, Startup.AutoRotate);
			loader.SetInterval(50);
			loader.AddStateChanged(new DockEventHandler(HandleImageLoaded));
			loader.Start(true);
		}
	}

	private void HandleImageLoaded(Object sender, BoolEventArgs e) {
		var loader = sender as ImageLoader;
		if (loader.Error == null)
		{
			// The loader's bitmap becomes the displayed image; on error the message is shown
			// instead and the slideshow moves on soon after.
			pictureBox.Image = loader.Result;
			ShowLoadedImage();
		}
		else
		{
			ShowError(loader.Error.Message);
		}
	}

	private void HandlePictureLoadCompleted(Object sender, AsyncCompletedEventArgs e) {
		if (e.Error == null)
		{
			ShowLoadedImage();
		}
		else
		{
			ShowError(e.Error.Message);
		}
	}

	private void ShowLoadedImage() {
		loadingLabel.Visible = false;
		var image = pictureBox.Image;
		SetTitle(currentFile = pendingFile);
		// For the PictureBox-loaded extension, the size is read from a frame copy, which is
		// disposed straight after so that only pictureBox.Image remains.
		if (currentFile.EndsWith(ResourceStrings.ResolveString(53103663), StringComparison.OrdinalIgnoreCase))
		{
			image = new AnimatedImageFrames(image).GetFrameCopy();
		}

		imageWidth = image.Width;
		imageHeight = image.Height;
		if (image != pictureBox.Image)
		{
			image.Dispose();
		}
		// An image exactly the size of the whole virtual screen marks the Tile wallpaper item with
		// a suffix, unless its text already ends with a marker; otherwise the text is cut back to
		// a fixed-length prefix.
		if (imageWidth == virtualWidth && imageHeight == virtualHeight)
		{
			if (!tileItem.Text.EndsWith(ResourceStrings.ResolveString(53108134)))
			{
				tileItem.Text = tileItem.Text + ResourceStrings.ResolveString(53108158);
			}
		}
		else
		{
			tileItem.Text = tileItem.Text.Substring(0, 4);
		}

		// An image that fits the primary screen marks Center and unmarks Fit; a larger one does
		// the opposite.
		if (imageWidth <= screenWidth && imageHeight <= screenHeight)
		{
			if (!centerItem.Text.EndsWith(ResourceStrings.ResolveString(53108134)))
			{
				centerItem.Text = centerItem.Text + ResourceStrings.ResolveString(53108158);
			}

			fitItem.Text = fitItem.Text.Substring(0, 3);
		}
		else
		{
			if (!fitItem.Text.EndsWith(ResourceStrings.ResolveString(53108134)))
			{
				fitItem.Text = fitItem.Text + ResourceStrings.ResolveString(53108158);
			}

			centerItem.Text = centerItem.Text.Substring(0, 6);
		}

		FitImageToWindow();
		// Resetting the count here gives every image a full interval, however long it took to
		// load.
		tickCount = 0;
		loading = false;
	}

	private void DragImage() {
		// Moves the picture so the grabbed point stays under the pointer, in panel coordinates.
		Point location = this.imagePanel.PointToClient(Control.MousePosition);
		location.X = location.X - dragOffset.X;
		location.Y = location.Y - dragOffset.Y;
		pictureBox.Location = location;
	}

	private void MoveToFolder(String path, String folder) {
		String fileName = Path.GetFileName(path);
		String extension = Path.GetExtension(fileName);
		String target = folder + Startup.Separator + fileName;
		// On a name clash, numbers from 2 upward are inserted between two fixed strings before the
		// extension until a free name is found.
		if (File.Exists(target))
		{
			String baseName = folder + Startup.Separator + Path.GetFileNameWithoutExtension(fileName);
			Int32 number = 2;
			while (File.Exists(baseName + ResourceStrings.ResolveString(53108145) + number + ResourceStrings.ResolveString(53107784) + extension))
			{
				number += 1;
			}

			File.Move(path, baseName + ResourceStrings.ResolveString(53108145) + number + ResourceStrings.ResolveString(53107784) + extension);
		}
		else
		{
			File.Move(path, target);
		}
	}

	private void CopyImage() {
		if (pictureBox.Image != null)
		{
			Clipboard.SetImage(pictureBox.Image);
		}
	}

	private void RemoveCurrent() {
		// Works only when an image is shown and not loading. The entry is dropped from both lists.
		if (!String.IsNullOrEmpty(currentFile) && !loading)
		{
			sortedFiles.Remove(currentFile);
			shuffledFiles.Remove(currentFile);
			currentFile = String.Empty;
			// Stepping index back makes ShowNext show the entry that slid into the removed slot.
			// For example, removing index 4 sets index to 3 and ShowNext shows the new 4, the
			// former 5; removing the last entry wraps to 0.
			index--;
			imageCount--;
			ShowNext();
		}
	}

	private Boolean HasRecycleBin(String path) {
		// Only drive-letter paths are checked, so UNC or relative paths count as having no recycle
		// bin. Non-fixed drives and any exception also give false.
		if (path != null && path.Length > 1 && Char.IsLetter(path[0]) && path[1] == Path.VolumeSeparatorChar)
		{
			String drive = path.Substring(0, 2);
			foreach (String knownDrive in recycleDrives)
			{
				if (knownDrive.Equals(drive, StringComparison.OrdinalIgnoreCase))
				{
					return true;
				}
			}

			try
			{
				if (new DriveInfo(drive).DriveType == DriveType.Fixed && RecycleBinHelper.QueryRecycleBin(drive))
				{
					recycleDrives.Add(drive);
					return true;
				}
			}
			catch
			{
			}
		}

		return false;
	}

	private void DeleteCurrent() {
		try
		{
			// Nothing happens unless deletion is armed, an image is shown and no load is running.
			if (deleteArmed && !String.IsNullOrEmpty(currentFile) && !loading)
			{
				// The trash folder is used when the setting asks for it or the drive has no
				// recycle bin. The default folder is created on demand; a custom folder is used
				// only if it exists, otherwise the default is used.
				if (Startup.UseTrashFolder || !HasRecycleBin(currentFile))
				{
					if (Startup.TrashFolder == Startup.DefaultTrashFolder)
					{
						if (!Directory.Exists(Startup.TrashFolder))
						{
							Directory.CreateDirectory(Startup.TrashFolder);
						}

						MoveToFolder(currentFile, Startup.TrashFolder);
					}
					else if (Directory.Exists(Startup.TrashFolder))
					{
						MoveToFolder(currentFile, Startup.TrashFolder);
					}
					else
					{
						if (!Directory.Exists(Startup.DefaultTrashFolder))
						{
							Directory.CreateDirectory(Startup.DefaultTrashFolder);
						}

						MoveToFolder(currentFile, Startup.DefaultTrashFolder);
					}
				}
				else
				{
					// Sends the file to the Windows recycle bin, showing only error dialogs; if
					// the user cancels, nothing is thrown.
					Microsoft.VisualBasic.FileIO.FileSystem.DeleteFile(currentFile, Microsoft.VisualBasic.FileIO.UIOption.OnlyErrorDialogs, Microsoft.VisualBasic.FileIO.RecycleOption.SendToRecycleBin, Microsoft.VisualBasic.FileIO.UICancelOption.DoNothing);
				}

				// Reached only if the move or delete did not throw, so a failed delete leaves the
				// entry in the list.
				RemoveCurrent();
			}
		}
		catch (Exception ex)
		{
			MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}

	private void OpenTrashFolder() {
		try
		{
			if (Startup.UseTrashFolder)
			{
				if (Directory.Exists(Startup.TrashFolder))
				{
					// Process.Start on a folder path opens it in the shell; when the trash folder
					// is not in use, a fixed resolved target is started instead.
					Process.Start(Startup.TrashFolder);
				}
				else
				{
					if (!Directory.Exists(Startup.DefaultTrashFolder))
					{
						Directory.CreateDirectory(Startup.DefaultTrashFolder);
					}

					Process.Start(Startup.DefaultTrashFolder);
				}
			}
			else
			{
				Process.Start(ResourceStrings.ResolveString(53107776));
			}
		}
		catch (Exception ex)
		{
			MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}

	private void OpenWith() {
		try
		{
			if (!String.IsNullOrEmpty(currentFile))
			{
				// ShellLauncher gets a different second argument on Windows XP than on later
				// versions.
				if (WindowsVersionDetector.GetWindowsVersion() == WindowsVersionDetector.WindowsVersion.WindowsXP)
				{
					ShellLauncher.Execute(currentFile, ResourceStrings.ResolveString(53107815));
				}
				else
				{
					ShellLauncher.Execute(currentFile, ResourceStrings.ResolveString(53107829));
				}
			}
		}
		catch (Exception ex)
		{
			MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}

	private Boolean IsOverDeleteButton() {
		// Returns true when Control alone is held, whatever the pointer position, so holding
		// Control pauses the slideshow and delays arming just as hovering the delete button does.
		if (Control.ModifierKeys != Keys.Control)
		{
			Rectangle bounds = deleteItem.Bounds;
			// A zero-size rectangle at the pointer intersects the button bounds only when the
			// pointer lies strictly inside them.
			return bounds.IntersectsWith(new Rectangle(this.PointToClient(Control.MousePosition), new Size()));
		}

		return true;
	}

	private void ShowLoadingIndicator() {
		// Dropping the image and showing the label is the visible loading state used while the
		// next image decodes.
		pictureBox.Image = null;
		loadingLabel.Visible = true;
	}

	private void BeginLoad() {
		loading = true;
		// The loading label is shown only when the pointer is on the delete button or Control is
		// held; otherwise the old image stays until the new one arrives.
		if (IsOverDeleteButton())
		{
			ShowLoadingIndicator();
		}

		// Forces a collection before the next image is decoded.
		GC.Collect();
	}

	private void ClearImage() {
		currentFile = String.Empty;
		pictureBox.Image = null;
		loadingLabel.Visible = false;
		SetTitle(Application.ProductName);
		loading = false;
	}

	/// <summary>
	/// Zooms by 0.2 below 1x and by 0.5 from 1x up. For example, from a fit zoom of 0.5 the steps
	/// are 0.7, 0.9, 1.1, 1.6. A step that would exceed 10000 px or reach 9.5x is undone.
	/// </summary>
	private void ZoomIn(Boolean atMouse) {
		if (pictureBox.Image != null)
		{
			Double previousZoom = zoom;
			// The hand cursor marks zoomed mode: clicks then drag the image instead of moving the
			// window, and the slideshow pauses.
			pictureBox.Cursor = Cursors.Hand;
			if (zoom < 1D)
			{
				zoom += 0.2D;
			}
			else
			{
				zoom += 0.5D;
			}

			Int32 newWidth = Convert.ToInt32(imageWidth * zoom);
			Int32 newHeight = Convert.ToInt32(imageHeight * zoom);
			if (newWidth < 10000 && newHeight < 10000 && zoom < 9.5D)
			{
				// While the scaled image stays at least 100 px smaller than the panel in both
				// directions, it is simply centred.
				if (newWidth < imagePanel.Width - 100 && newHeight < imagePanel.Height - 100)
				{
					pictureBox.Width = newWidth;
					pictureBox.Height = newHeight;
					CenterImage();
				}
				else
				{
					Point anchor;
					if (atMouse)
					{
						anchor = Control.MousePosition;
					}
					else
					{
						anchor = this.PointToScreen(new Point(imagePanel.Width / 2, imagePanel.Height / 2));
					}

					// Otherwise the point under the anchor stays fixed. If the anchor is 25%
					// across a 400 px wide box and the new width is 600, the offset is 150 and the
					// box moves to the anchor's panel x minus 150.
					Point inPicture = pictureBox.PointToClient(anchor);
					Point inPanel = imagePanel.PointToClient(anchor);
					Decimal ratioX, ratioY;
					ratioX = (Decimal) inPicture.X / pictureBox.Width;
					ratioY = (Decimal) inPicture.Y / pictureBox.Height;
					Int32 offsetX = Convert.ToInt32(ratioX * newWidth);
					Int32 offsetY = Convert.ToInt32(ratioY * newHeight);
					Point location;
					location = new Point();
					location.X = inPanel.X - offsetX;
					location.Y = inPanel.Y - offsetY;
					pictureBox.Location = location;
					pictureBox.Width = newWidth;
					pictureBox.Height = newHeight;
				}

				zoomItem.Text = zoom.ToString(ResourceStrings.ResolveString(53108179)) + ResourceStrings.ResolveString(53108197);
			}
			else
			{
				zoom = previousZoom;
			}
		}
	}

	private void ZoomOut(Boolean atMouse) {
		if (pictureBox.Image != null)
		{
			// Zooms by 0.5 above 1x and 0.2 below, never below fitZoom; reaching fitZoom returns
			// to the default cursor, which ends zoomed mode.
			if (zoom > fitZoom)
			{
				if (zoom > 1D)
				{
					zoom -= 0.5D;
				}
				else
				{
					zoom -= 0.2D;
				}
			}

			if (zoom <= fitZoom)
			{
				zoom = fitZoom;
				pictureBox.Cursor = Cursors.Default;
			}

			Int32 newWidth = Convert.ToInt32(imageWidth * zoom);
			Int32 newHeight = Convert.ToInt32(imageHeight * zoom);
			// Uses +100 here, so the image is recentred once it is roughly panel-sized, even if
			// slightly larger.
			if (newWidth < imagePanel.Width + 100 && newHeight < imagePanel.Height + 100)
			{
				pictureBox.Width = newWidth;
				pictureBox.Height = newHeight;
				CenterImage();
			}
			else
			{
				Point anchor;
				if (atMouse)
				{
					anchor = Control.MousePosition;
				}
				else
				{
					anchor = this.PointToScreen(new Point(imagePanel.Width / 2, imagePanel.Height / 2));
				}

				Point inPicture = pictureBox.PointToClient(anchor);
				Point inPanel = imagePanel.PointToClient(anchor);
				Decimal ratioX, ratioY;
				ratioX = (Decimal) inPicture.X / pictureBox.Width;
				ratioY = (Decimal) inPicture.Y / pictureBox.Height;
				Int32 offsetX = Convert.ToInt32(ratioX * newWidth);
				Int32 offsetY = Convert.ToInt32(ratioY * newHeight);
				Point location;
				location = new Point();
				location.X = inPanel.X - offsetX;
				location.Y = inPanel.Y - offsetY;
				pictureBox.Location = location;
				pictureBox.Width = newWidth;
				pictureBox.Height = newHeight;
			}

			zoomItem.Text = zoom.ToString(ResourceStrings.ResolveString(53108179)) + ResourceStrings.ResolveString(53108197);
		}
	}

	private void GoToFolderStart() {
		if (!String.IsNullOrEmpty(currentFile) && !loading)
		{
			String folder = Path.GetDirectoryName(currentFile);
			// Relies on files of one folder being adjacent in sortedFiles. The empty loop walks
			// back to the entry before the folder's first file, or -1.
			Int32 position = sortedFiles.IndexOf(currentFile);
			do
			{
			}
			while (--position != -1 && Path.GetDirectoryName(sortedFiles[position]) == folder);
			if (shuffle)
			{
				// Either way, index is set to one before the folder's first file so that ShowNext
				// lands on it; in shuffle mode that file is looked up in shuffledFiles.
				index = shuffledFiles.IndexOf(sortedFiles[position + 1]) - 1;
			}
			else
			{
				index = position;
			}

			ShowNext();
		}
	}

	private void ShowNext() {
		if (!loading)
		{
			BeginLoad();
			if (errorLabel.Visible)
			{
				errorLabel.Visible = false;
			}

			try
			{
				if (imageCount > 0)
				{
					// Wraps around: with 5 images, index 4 goes to 0, and -1 (nothing shown) also
					// becomes 0.
					if (index == imageCount - 1)
					{
						index = 0;
					}
					else
					{
						index += 1;
					}

					if (shuffle)
					{
						ShowShuffledForward(index);
					}
					else
					{
						ShowSortedForward(index);
					}
				}
				else
				{
					ClearImage();
				}
			}
			catch (Exception ex)
			{
				// Any exception from looking up or starting the load becomes an on-screen error
				// instead of escaping the handler.
				ShowError(ex.Message);
			}
		}
	}

	private void ShowPrevious() {
		if (!loading)
		{
			BeginLoad();
			if (errorLabel.Visible)
			{
				errorLabel.Visible = false;
			}

			try
			{
				if (imageCount > 0)
				{
					// Wraps from the first image to the last: with 5 images, index 0 goes to 4.
					if (index == 0)
					{
						index = imageCount - 1;
					}
					else
					{
						index -= 1;
					}

					if (shuffle)
					{
						ShowShuffledBackward(index);
					}
					else
					{
						ShowSortedBackward(index);
					}
				}
				else
				{
					ClearImage();
				}
			}
			catch (Exception ex)
			{
				ShowError(ex.Message);
			}
		}
	}

	private void GoToFolderEnd() {
		if (!String.IsNullOrEmpty(currentFile) && !loading)
		{
			String folder = Path.GetDirectoryName(currentFile);
			// Walks forward to the first file of the next folder, or to imageCount. The sorted
			// index becomes position - 2, so ShowNext lands on position - 1, the folder's last
			// file.
			Int32 position = sortedFiles.IndexOf(currentFile);
			do
			{
			}
			while (++position != imageCount && Path.GetDirectoryName(sortedFiles[position]) == folder);
			if (shuffle)
			{
				index = shuffledFiles.IndexOf(sortedFiles[position - 1]) - 1;
			}
			else
			{
				index = position - 2;
			}

			ShowNext();
		}
	}

	private void GoToPreviousFolder() {
		if (!String.IsNullOrEmpty(currentFile) && !loading)
		{
			String folder = Path.GetDirectoryName(currentFile);
			// First walk back past the current folder, wrapping to the last entry if it started at
			// the top; then walk back to the start of that earlier folder. For example, with
			// folder A at 0-2 and B at 3-5, from 4 the walks end at 2 and then -1, showing 0; from
			// 1 they wrap to 5 and end at 2, showing 3.
			Int32 position = sortedFiles.IndexOf(currentFile);
			do
			{
			}
			while (--position != -1 && Path.GetDirectoryName(sortedFiles[position]) == folder);
			if (position == -1)
			{
				position = imageCount - 1;
			}

			folder = Path.GetDirectoryName(sortedFiles[position]);
			do
			{
			}
			while (--position != -1 && Path.GetDirectoryName(sortedFiles[position]) == folder);
			if (shuffle)
			{
				index = shuffledFiles.IndexOf(sortedFiles[position + 1]) - 1;
			}
			else
			{
				index = position;
			}

			ShowNext();
		}
	}

	private void GoToNextFolder() {
		if (!String.IsNullOrEmpty(currentFile) && !loading)
		{
			String folder = Path.GetDirectoryName(currentFile);
			// Stops at the first file of the next folder. Reaching imageCount means the current
			// folder was last; the sorted index then becomes imageCount - 1, which ShowNext wraps
			// to 0, and shuffle mode looks up sortedFiles[0] explicitly.
			Int32 position = sortedFiles.IndexOf(currentFile);
			do
			{
			}
			while (++position != imageCount && Path.GetDirectoryName(sortedFiles[position]) == folder);
			if (shuffle)
			{
				if (position == imageCount)
				{
					index = shuffledFiles.IndexOf(sortedFiles[0]) - 1;
				}
				else
				{
					index = shuffledFiles.IndexOf(sortedFiles[position]) - 1;
				}
			}
			else
			{
				index = position - 1;
			}

			ShowNext();
		}
	}

	/// <summary>
	/// Shows the entry at the current index again without advancing, so a changed color or rotate
	/// option is applied to the same image.
	/// </summary>
	private void ReloadCurrent() {
		if (imageCount > 0)
		{
			BeginLoad();
			try
			{
				if (shuffle)
				{
					ShowShuffledForward(index);
				}
				else
				{
					ShowSortedForward(index);
				}
			}
			catch (Exception ex)
			{
				ShowError(ex.Message);
			}
		}
	}

	private void ShowError(String message) {
		ClearImage();
		ShowLoadingIndicator();
		// The error replaces the image and sits at the bottom of the window.
		errorLabel.Text = ResourceStrings.ResolveString(53107723) + this.newLine + message;
		errorLabel.Visible = true;
		// The slideshow moves on 5 ticks later; for example, with interval 10, the count restarts
		// at 5.
		tickCount = Startup.SlideshowInterval - 5;
	}

	/// <summary>
	/// Returns the first existing file at or after start, else the first existing one from 0, else
	/// -1. Missing files are removed from both lists as they are met; RemoveAt shifts the next
	/// entry into the same position, so position is not advanced after a removal.
	/// </summary>
	private Int32 FindForward(List<String> files, Int32 start) {
		Int32 position = start;
		while (position < imageCount)
		{
			if (File.Exists(files[position]))
			{
				return position;
			}

			(files == sortedFiles ? shuffledFiles : sortedFiles).Remove(files[position]);
			files.RemoveAt(position);
			imageCount--;
		}

		if (imageCount > 0)
		{
			position = 0;
			while (position < imageCount)
			{
				if (File.Exists(files[position]))
				{
					return position;
				}

				(files == sortedFiles ? shuffledFiles : sortedFiles).Remove(files[position]);
				files.RemoveAt(position);
				imageCount--;
			}
		}

		return -1;
	}

	/// <summary>
	/// Mirror of FindForward: searches from start down to 0, then from the end. Here position is
	/// decremented after each removal because the entry below has not moved.
	/// </summary>
	private Int32 FindBackward(List<String> files, Int32 start) {
		Int32 position = start;
		while (position > -1)
		{
			if (File.Exists(files[position]))
			{
				return position;
			}

			(files == sortedFiles ? shuffledFiles : sortedFiles).Remove(files[position]);
			files.RemoveAt(position--);
			imageCount--;
		}

		if (imageCount > 0)
		{
			position = imageCount - 1;
			while (position > -1)
			{
				if (File.Exists(files[position]))
				{
					return position;
				}

				(files == sortedFiles ? shuffledFiles : sortedFiles).Remove(files[position]);
				files.RemoveAt(position--);
				imageCount--;
			}
		}

		return -1;
	}

	/// <summary>
	/// The index field is not updated with the position found; ShowNext and ShowPrevious set it
	/// beforehand.
	/// </summary>
	private void ShowSortedForward(Int32 start) {
		Int32 position = FindForward(sortedFiles, start);
		if (position > -1)
		{
			LoadImage(sortedFiles[position]);
		}
		else
		{
			ClearImage();
		}
	}

	private void ShowSortedBackward(Int32 start) {
		Int32 position = FindBackward(sortedFiles, start);
		if (position > -1)
		{
			LoadImage(sortedFiles[position]);
		}
		else
		{
			ClearImage();
		}
	}

	private void ShowShuffledForward(Int32 start) {
		Int32 position = FindForward(shuffledFiles, start);
		if (position > -1)
		{
			LoadImage(shuffledFiles[position]);
		}
		else
		{
			ClearImage();
		}
	}

	private void ShowShuffledBackward(Int32 start) {
		Int32 position = FindBackward(shuffledFiles, start);
		if (position > -1)
		{
			LoadImage(shuffledFiles[position]);
		}
		else
		{
			ClearImage();
		}
	}

	private void ToggleSlideshow() {
		// Toggling runs the timer and keeps tickCount, so a resumed slideshow continues its
		// current count. The icon is then rebuilt the same way ApplyIcons does.
		slideshowTimer.Enabled = !slideshowTimer.Enabled;
		ApplyControlColors();
		UpdateSlideshowItem();
		Int32 size = Startup.ToolbarIconSize;
		if (Startup.IsDefaultAccent())
		{
			if (size != 32)
			{
				if (slideshowTimer.Enabled)
				{
					slideshowItem.Image = ImageTools.ResizeBitmap(Resources2.PauseIcon(), size, size);
				}
				else
				{
					slideshowItem.Image = ImageTools.ResizeBitmap(Resources2.PlayIcon(), size, size);
				}
			}
			else if (slideshowTimer.Enabled)
			{
				slideshowItem.Image = Resources2.PauseIcon();
			}
			else
			{
				slideshowItem.Image = Resources2.PlayIcon();
			}
		}
		else if (size != 32)
		{
			if (slideshowTimer.Enabled)
			{
				slideshowItem.Image = ImageTools.Colorize(ImageTools.ResizeBitmap(Resources2.PauseIcon(), size, size), Startup.AccentColor, false, false, true);
			}
			else
			{
				slideshowItem.Image = ImageTools.Colorize(ImageTools.ResizeBitmap(Resources2.PlayIcon(), size, size), Startup.AccentColor, false, false, true);
			}
		}
		else if (slideshowTimer.Enabled)
		{
			slideshowItem.Image = ImageTools.Colorize(Resources2.PauseIcon(), Startup.AccentColor, false, false, true);
		}
		else
		{
			slideshowItem.Image = ImageTools.Colorize(Resources2.PlayIcon(), Startup.AccentColor, false, false, true);
		}
	}

	private void ToggleShuffle() {
		shuffle = !shuffle;
		ApplyControlColors();
		// index is moved to the current file's position in the newly active list, so navigation
		// continues from the same image.
		if (!String.IsNullOrEmpty(currentFile))
		{
			if (shuffle)
			{
				index = shuffledFiles.IndexOf(currentFile);
			}
			else
			{
				index = sortedFiles.IndexOf(currentFile);
			}
		}

		Int32 size = Startup.ToolbarIconSize;
		if (Startup.IsDefaultAccent())
		{
			if (size != 32)
			{
				if (shuffle)
				{
					shuffleItem.Image = ImageTools.ResizeBitmap(Resources2.ShuffleIcon(), size, size);
				}
				else
				{
					shuffleItem.Image = ImageTools.ResizeBitmap(Resources2.NormalIcon(), size, size);
				}
			}
			else if (shuffle)
			{
				shuffleItem.Image = Resources2.ShuffleIcon();
			}
			else
			{
				shuffleItem.Image = Resources2.NormalIcon();
			}
		}
		else if (size != 32)
		{
			if (shuffle)
			{
				shuffleItem.Image = ImageTools.Colorize(ImageTools.ResizeBitmap(Resources2.ShuffleIcon(), size, size), Startup.AccentColor, false, false, true);
			}
			else
			{
				shuffleItem.Image = ImageTools.Colorize(ImageTools.ResizeBitmap(Resources2.NormalIcon(), size, size), Startup.AccentColor, true, false, true);
			}
		}
		else if (shuffle)
		{
			shuffleItem.Image = ImageTools.Colorize(Resources2.ShuffleIcon(), Startup.AccentColor, false, false, true);
		}
		else
		{
			shuffleItem.Image = ImageTools.Colorize(Resources2.NormalIcon(), Startup.AccentColor, true, false, true);
		}
	}

	private void ToggleFullScreen() {
		this.Fullscreen = !this.Fullscreen;
		if (this.Fullscreen)
		{
			hideMenuItem.Visible = true;
			// Fullscreen keeps the system awake and always shows the close item; leaving it
			// restores the cursor, clears the awake request and reapplies the pin.
			SleepPreventer.SetKeepAwake(true);
		}
		else
		{
			hideMenuItem.Visible = !this.TitleBar;
			ShowCursor();
			SleepPreventer.ClearExecutionState();
			this.PinForm();
		}

		// The state is saved so the next start opens the same way.
		Startup.StartFullscreen = this.Fullscreen;
	}

	private void OpenFolder() {
		try
		{
			using (var dialog = new FolderBrowserDialog())
			{
				dialog.Description = ResourceStrings.ResolveString(53107758);
				dialog.RootFolder = Environment.SpecialFolder.Desktop;
				dialog.ShowNewFolderButton = false;
				if (dialog.ShowDialog() == DialogResult.OK)
				{
					SetTitle(Application.ProductName);
					if (!String.IsNullOrEmpty(dialog.SelectedPath))
					{
						// A chosen folder replaces the whole history, so earlier files and folders
						// are dropped from the next scan.
						Startup.History = new ScanSelection();
						Startup.History.Folders.Add(dialog.SelectedPath);
						PrepareScan(true);
					}
				}
			}
		}
		catch (Exception ex)
		{
			MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}

	public void FitImageToWindow() {
		if (pictureBox.Image != null)
		{
			pictureBox.Cursor = Cursors.Default;
			// Zoom mode lets the PictureBox scale the image inside the box and keep its aspect
			// ratio. Each side is capped at the panel size separately.
			pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
			if (imageWidth > imagePanel.Width)
			{
				pictureBox.Width = imagePanel.Width;
			}
			else
			{
				pictureBox.Width = imageWidth;
			}

			if (imageHeight > imagePanel.Height)
			{
				pictureBox.Height = imagePanel.Height;
			}
			else
			{
				pictureBox.Height = imageHeight;
			}

			// The scale is the smaller ratio. For example, a 2000x1000 image in an 800x600 panel
			// gives min(0.4, 0.6) = 0.4; an image that fits keeps 1.
			if (imagePanel.Width < imageWidth || imagePanel.Height < imageHeight)
			{
				zoom = Math.Min((Double) imagePanel.Width / imageWidth, (Double) imagePanel.Height / imageHeight);
			}
			else
			{
				zoom = 1D;
			}

			CenterImage();
			// fitZoom is recorded here and becomes the floor for ZoomOut.
			fitZoom = zoom;
			zoomItem.Text = zoom.ToString(ResourceStrings.ResolveString(53108179)) + ResourceStrings.ResolveString(53108197);
		}
	}

	private void CenterImage() {
		Point location;
		location = new Point();
		// Negative offsets occur when the picture is larger than the panel, which centres the
		// overflow evenly.
		location.X = (imagePanel.Width - pictureBox.Width) / 2;
		location.Y = (imagePanel.Height - pictureBox.Height) / 2;
		pictureBox.Location = location;
	}

	private void CenterLoadingLabel() {
		Point location;
		location = new Point();
		location.X = (imagePanel.Width - loadingLabel.Width) / 2;
		location.Y = (imagePanel.Height - loadingLabel.Height) / 2;
		loadingLabel.Location = location;
	}

	public void ApplyForeColors() {
		this.ForeColor = Startup.TextColor;
		for (Int32 i = 0; i < toolbarItemCount; i++)
		{
			toolbar.Items[i].ForeColor = Startup.TextColor;
		}
	}

	public void ApplyMenuColors() {
		foreach (ToolStripItem menuEntry in mainMenu.Items)
		{
			if (menuEntry is ToolStripMenuItem)
			{
				menuEntry.ForeColor = Startup.HighlightColor;
				foreach (Object subItem in ((ToolStripMenuItem) menuEntry).DropDownItems)
				{
					((ToolStripItem) subItem).ForeColor = Startup.HighlightColor;
				}
			}
		}

		foreach (ToolStripItem contextEntry in imageContextMenu.Items)
		{
			if (contextEntry is ToolStripMenuItem)
			{
				contextEntry.ForeColor = Startup.HighlightColor;
				foreach (Object subItem in ((ToolStripMenuItem) contextEntry).DropDownItems)
				{
					((ToolStripItem) subItem).ForeColor = Startup.HighlightColor;
				}
			}
		}

		foreach (ToolStripItem zoomEntry in zoomMenu.Items)
		{
			if (zoomEntry is ToolStripMenuItem)
			{
				zoomEntry.ForeColor = Startup.HighlightColor;
			}
		}
	}

	public void ApplyDisplayStyle() {
		var style = ToolStripItemDisplayStyle.ImageAndText;
		// Setting 0 and any unknown value keep image and text; 1 is image only and 2 is text only.
		switch (Startup.ToolbarDisplayStyle)
		{
			case 1:
				style = ToolStripItemDisplayStyle.Image;
				break;
			case 2:
				style = ToolStripItemDisplayStyle.Text;
				break;
		}

		for (Int32 i = 0; i < toolbarItemCount; i++)
		{
			toolbar.Items[i].DisplayStyle = style;
		}

		this.ApplyControlColors();
	}

	public void ApplyControlColors() {
		// In text-only mode there are no icons to show state, so running slideshow and active
		// shuffle are shown by a lightened accent text color.
		if (Startup.ToolbarDisplayStyle == 2)
		{
			Color accent = Startup.GetAccentColor();
			if (slideshowTimer.Enabled)
			{
				slideshowItem.ForeColor = ImageTools.LightenColor(accent);
			}
			else
			{
				slideshowItem.ForeColor = Startup.TextColor;
			}

			if (shuffle)
			{
				shuffleItem.ForeColor = ImageTools.LightenColor(accent);
			}
			else
			{
				shuffleItem.ForeColor = Startup.TextColor;
			}
		}
		else
		{
			slideshowItem.ForeColor = shuffleItem.ForeColor = Startup.TextColor;
		}
	}

	public void ApplyTextRelation() {
		TextImageRelation relation = TextImageRelation.ImageAboveText;
		// Setting 0 and any unknown value put the image above the text.
		switch (Startup.ToolbarTextRelation)
		{
			case 1:
				relation = TextImageRelation.TextAboveImage;
				break;
			case 2:
				relation = TextImageRelation.ImageBeforeText;
				break;
			case 3:
				relation = TextImageRelation.TextBeforeImage;
				break;
		}

		for (Int32 i = 0; i < toolbarItemCount; i++)
		{
			toolbar.Items[i].TextImageRelation = relation;
		}
	}

	private void RestoreCursorIfMoved() {
		if (!cursorVisible)
		{
			// Moves within a 9x9 box around the last resting point (up to 4 px each way) do not
			// bring the cursor back.
			if (!new Rectangle(new Point(lastMousePosition.X - 4, lastMousePosition.Y - 4), new Size(9, 9)).Contains(Control.MousePosition))
			{
				Cursor.Show();
				cursorVisible = true;
			}
		}
	}

	private void ShowCursor() {
		if (!cursorVisible)
		{
			Cursor.Show();
			cursorVisible = true;
		}
	}

	private void ResizeIntervalBox() {
		// Width is 2.5 times the measured text width; for example, text 12 px wide gives a 30 px
		// box.
		intervalTextBox.Width = Convert.ToInt32(TextRenderer.MeasureText(intervalTextBox.Text, intervalTextBox.Font).Width * 2.5D);
	}

	private void ToggleInfoWindow() {
		ShowCursor();
		// Creates the info window if none exists or it was disposed; hides and clears it if it is
		// the active form; otherwise shows and focuses it.
		if (Startup.SettingsWindow == null || Startup.SettingsWindow.IsDisposed)
		{
			Startup.SettingsWindow = new InfoWindow(this);
			Startup.SettingsWindow.Show();
		}
		else if (Startup.SettingsWindow == Form.ActiveForm)
		{
			Startup.SettingsWindow.Hide();
			Startup.SettingsWindow.ClearInfo();
			RaiseWindow(false);
		}
		else
		{
			if (!Startup.SettingsWindow.Visible)
			{
				Startup.SettingsWindow.Show();
			}

			Startup.SettingsWindow.BringToFront();
			Startup.SettingsWindow.Activate();
		}
	}

	private void ShowAbout(Boolean openedByKey) {
		// The dialog receives 1 when opened by F1 and 0 from the menu.
		var dialog = new CSlide.FormAbout(openedByKey ? 1 : 0);
		try
		{
			dialog.ShowDialog();
		}
		finally
		{
			if (dialog != null)
				dialog.Dispose();
		}
	}

	private void HandleScanDoWork(Object sender, DoWorkEventArgs e) {
		(e.Argument as FileScanner).Scan();
	}

	private void HandleScanProgress(Object sender, ProgressChangedEventArgs e) {
		// BackgroundWorker raises this on the UI thread, so the lists are touched only there.
		// ProgressPercentage carries the number of paths in the batch rather than a percentage.
		batch = e.UserState as List<String>;
		sortedFiles.AddRange(batch);
		var random = new Random();
		for (Int32 i = 0; i < e.ProgressPercentage; i++)
		{
			// Each shuffled insert goes to a random slot below the current count and then grows
			// imageCount, so the count matches the lists after the batch.
			shuffledFiles.Insert(random.Next(imageCount++), batch[i]);
		}
	}

	private void HandleScanCompleted(Object sender, RunWorkerCompletedEventArgs e) {
		// A finished scan that found nothing clears the viewer; otherwise the first image has
		// already been shown by scanTimer.
		if (sortedFiles.Count == 0)
		{
			this.ClearImage();
		}
	}

	private void HandleDragEnter(Object sender, DragEventArgs e) {
		// Only file drops are accepted.
		if (e.Data.GetDataPresent(DataFormats.FileDrop))
		{
			e.Effect = DragDropEffects.All;
		}
		else
		{
			e.Effect = DragDropEffects.None;
		}
	}

	private void HandleDragDrop(Object sender, DragEventArgs e) {
		var paths = (String[]) e.Data.GetData(DataFormats.FileDrop, false);
		var selection = new ScanSelection();
		var extensions = Startup.GetSelectedExtensions();
		Int32 extensionCount = extensions.Count;
		// Folders are taken as they are; files must exist and end with a selected extension.
		foreach (String path in paths)
		{
			if (Startup.IsDirectory(path))
			{
				selection.Folders.Add(path);
			}
			else if (File.Exists(path))
			{
				for (Int32 i = 0; i < extensionCount; i++)
				{
					if (path.EndsWith(extensions[i], StringComparison.OrdinalIgnoreCase))
					{
						selection.Files.Add(path);
						break;
					}
				}
			}
		}

		// Any folder in the drop replaces the history and rescans. Files alone are added to the
		// running list, and become the history only when the list was empty.
		if (selection.Folders.Count > 0)
		{
			Startup.History = selection;
			PrepareScan(true);
		}
		else if (selection.Files.Count > 0)
		{
			if (imageCount == 0)
			{
				Startup.History = selection;
			}

			AddFiles(selection.Files);
		}

		RaiseWindow(true);
	}

	private void HandlePictureMouseMove(Object sender, MouseEventArgs e) {
		RestoreCursorIfMoved();
		UpdateToolbarVisibility();
		if (draggingImage)
		{
			DragImage();
		}
	}

	private void HandlePictureMouseDown(Object sender, MouseEventArgs e) {
		cursorTimer.Enabled = false;
		ShowCursor();
		cursorTimer.Enabled = true;
		if (e.Button == MouseButtons.Left)
		{
			switch (e.Clicks)
			{
				case 1:
					// With the default cursor (not zoomed), a click goes to the base form's
					// DoSnap; when zoomed, it starts dragging the image from the grabbed point.
					if (pictureBox.Cursor == Cursors.Default)
					{
						this.DoSnap(e);
					}
					else
					{
						dragOffset = pictureBox.PointToClient(Control.MousePosition);
						draggingImage = true;
					}

					break;
				case 2:
					ToggleFullScreen();
					break;
			}
		}
	}

	private void HandlePictureMouseUp(Object sender, MouseEventArgs e) {
		draggingImage = false;
	}

	private void HandlePanelMouseDown(Object sender, MouseEventArgs e) {
		cursorTimer.Enabled = false;
		ShowCursor();
		cursorTimer.Enabled = true;
		if (e.Button == MouseButtons.Left)
		{
			switch (e.Clicks)
			{
				case 1:
					this.DoSnap(e);
					break;
				case 2:
					ToggleFullScreen();
					break;
			}
		}
	}

	private void HandlePanelMouseMove(Object sender, MouseEventArgs e) {
		RestoreCursorIfMoved();
		UpdateToolbarVisibility();
	}

	private void HandleToolbarMouseMove(Object sender, MouseEventArgs e) {
		RestoreCursorIfMoved();
	}

	private void HandleToolbarMouseDown(Object sender, MouseEventArgs e) {
		if (e.Button == MouseButtons.Left)
		{
			switch (e.Clicks)
			{
				case 1:
					this.DoSnap(e);
					break;
				case 2:
					ToggleFullScreen();
					break;
			}
		}
	}

	private void HandleToolbarMouseLeave(Object sender, EventArgs e) {
		// The toolbar stays up while a menu is open or the left button is held, for example during
		// a drag started on it.
		if (Startup.AutoHideToolbar && !IsMenuOpen() && (Control.MouseButtons & MouseButtons.Left) != MouseButtons.Left)
		{
			toolbarBorder.Visible = toolbar.Visible = false;
		}
	}

	private void OpenItemClick(Object sender, EventArgs e) {
		OpenFolder();
	}

	private void SlideshowItemClick(Object sender, EventArgs e) {
		ToggleSlideshow();
	}

	private void FolderStartItemClick(Object sender, EventArgs e) {
		GoToFolderStart();
	}

	private void FolderStartItemMouseEnter(Object sender, EventArgs e) {
		if (loading)
		{
			ShowLoadingIndicator();
		}
	}

	private void PreviousItemClick(Object sender, EventArgs e) {
		ShowPrevious();
	}

	private void NextItemClick(Object sender, EventArgs e) {
		ShowNext();
	}

	private void FolderEndItemClick(Object sender, EventArgs e) {
		GoToFolderEnd();
	}

	private void FolderEndItemMouseEnter(Object sender, EventArgs e) {
		if (loading)
		{
			ShowLoadingIndicator();
		}
	}

	private void ShuffleItemClick(Object sender, EventArgs e) {
		ToggleShuffle();
	}

	private void ZoomInItemClick(Object sender, EventArgs e) {
		ZoomIn(false);
	}

	private void ZoomOutItemClick(Object sender, EventArgs e) {
		ZoomOut(false);
	}

	private void ZoomFitItemClick(Object sender, EventArgs e) {
		FitImageToWindow();
	}

	private void ActualSizeItemClick(Object sender, EventArgs e) {
		if (pictureBox.Image != null)
		{
			zoom = 1D;
			// Actual size is shown with the hand cursor only when the image is larger than the
			// panel.
			if (imageWidth > imagePanel.Width || imageHeight > imagePanel.Height)
			{
				pictureBox.Cursor = Cursors.Hand;
			}

			pictureBox.Width = Convert.ToInt32(imageWidth * zoom);
			pictureBox.Height = Convert.ToInt32(imageHeight * zoom);
			CenterImage();
			zoomItem.Text = zoom.ToString(ResourceStrings.ResolveString(53108179)) + ResourceStrings.ResolveString(53108197);
		}
	}

	private void DeleteItemClick(Object sender, EventArgs e) {
		DeleteCurrent();
	}

	private void DeleteItemMouseEnter(Object sender, EventArgs e) {
		if (loading)
		{
			ShowLoadingIndicator();
		}
	}

	private void ImageContextMenuOpening(Object sender, CancelEventArgs e) {
		if (loading)
		{
			ShowLoadingIndicator();
		}
	}

	private void HideMenuItemClick(Object sender, EventArgs e) {
		this.Close();
	}

	private void OpenWithItemClick(Object sender, EventArgs e) {
		OpenWith();
	}

	private void RevealItemClick(Object sender, EventArgs e) {
		if (!String.IsNullOrEmpty(currentFile))
		{
			ExplorerShell.RevealInExplorer(currentFile);
		}
	}

	private void CopyImageItemClick(Object sender, EventArgs e) {
		CopyImage();
	}

	private void CopyFileItemClick(Object sender, EventArgs e) {
		if (!String.IsNullOrEmpty(currentFile))
		{
			Clipboard.SetFileDropList(new StringCollection()
			{
				currentFile
			});
		}
	}

	private void CopyPathItemClick(Object sender, EventArgs e) {
		if (!String.IsNullOrEmpty(currentFile))
		{
			Clipboard.SetText(currentFile);
		}
	}

	private String GetWallpaperPath(String path) {
		// Builds a path under the user's application data folder from fixed segments, ending with
		// the image's base name plus a fixed suffix.
		return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + separator + ResourceStrings.ResolveString(53107921) + separator + ResourceStrings.ResolveString(53107937) + separator + ResourceStrings.ResolveString(53107959) + separator + Path.GetFileNameWithoutExtension(path) + ResourceStrings.ResolveString(53103642);
	}

	private void SaveAndApplyWallpaper(Image image, WallpaperHelper.WallpaperStyle style) {
		String wallpaperPath = GetWallpaperPath(currentFile);
		try
		{
			// A new Bitmap copy is saved as BMP; if saving fails, the error is shown and the
			// wallpaper is not changed.
			using (Bitmap bitmap = new Bitmap(image))
			{
				bitmap.Save(wallpaperPath, ImageFormat.Bmp);
			}
		}
		catch (Exception ex)
		{
			MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			return;
		}

		WallpaperHelper.ApplyWallpaperStyle(wallpaperPath, style);
	}

	private void CenterItemClick(Object sender, EventArgs e) {
		if (!String.IsNullOrEmpty(currentFile))
		{
			// On Windows XP the displayed image is saved as a bitmap and that copy is applied;
			// later versions are given the original file.
			if (WindowsVersionDetector.GetWindowsVersion() == WindowsVersionDetector.WindowsVersion.WindowsXP)
			{
				SaveAndApplyWallpaper(pictureBox.Image, WallpaperHelper.WallpaperStyle.Center);
			}
			else
			{
				WallpaperHelper.ApplyWallpaperStyle(currentFile, WallpaperHelper.WallpaperStyle.Center);
			}
		}
	}

	private void TileItemClick(Object sender, EventArgs e) {
		if (!String.IsNullOrEmpty(currentFile))
		{
			if (WindowsVersionDetector.GetWindowsVersion() == WindowsVersionDetector.WindowsVersion.WindowsXP)
			{
				SaveAndApplyWallpaper(pictureBox.Image, WallpaperHelper.WallpaperStyle.Tile);
			}
			else
			{
				WallpaperHelper.ApplyWallpaperStyle(currentFile, WallpaperHelper.WallpaperStyle.Tile);
			}
		}
	}

	private void StretchItemClick(Object sender, EventArgs e) {
		if (!String.IsNullOrEmpty(currentFile))
		{
			if (WindowsVersionDetector.GetWindowsVersion() == WindowsVersionDetector.WindowsVersion.WindowsXP)
			{
				SaveAndApplyWallpaper(pictureBox.Image, WallpaperHelper.WallpaperStyle.Stretch);
			}
			else
			{
				WallpaperHelper.ApplyWallpaperStyle(currentFile, WallpaperHelper.WallpaperStyle.Stretch);
			}
		}
	}

	private void FitItemClick(Object sender, EventArgs e) {
		if (!String.IsNullOrEmpty(currentFile))
		{
			WallpaperHelper.ApplyWallpaperStyle(currentFile, WallpaperHelper.WallpaperStyle.Fit);
		}
	}

	private void FillItemClick(Object sender, EventArgs e) {
		if (!String.IsNullOrEmpty(currentFile))
		{
			WallpaperHelper.ApplyWallpaperStyle(currentFile, WallpaperHelper.WallpaperStyle.Fill);
		}
	}

	private void RemoveItemClick(Object sender, EventArgs e) {
		RemoveCurrent();
	}

	private void DeleteFileItemClick(Object sender, EventArgs e) {
		DeleteCurrent();
	}

	private void IntervalTextChanged(Object sender, EventArgs e) {
		// Accepts whole seconds from 1 to 65535. Rejected input such as "0", "abc" or "70000" puts
		// back the current value, which raises this handler again with valid text.
		UInt16 seconds = Startup.SlideshowInterval;
		if (UInt16.TryParse(intervalTextBox.Text, out seconds) && seconds > 0)
		{
			Startup.SlideshowInterval = seconds;
			tickCount = 0;
			// Only the presets 5, 10, 20 and 30 get a check mark; other values leave all four
			// unchecked.
			interval30Item.Image = interval20Item.Image = interval10Item.Image = interval5Item.Image = this.blankImage;
			switch (Startup.SlideshowInterval)
			{
				case 5:
					interval5Item.Image = this.checkImage;
					break;
				case 10:
					interval10Item.Image = this.checkImage;
					break;
				case 20:
					interval20Item.Image = this.checkImage;
					break;
				case 30:
					interval30Item.Image = this.checkImage;
					break;
			}
		}
		else
		{
			intervalTextBox.Text = Startup.SlideshowInterval.ToString();
		}

		ResizeIntervalBox();
	}

	private void Interval5ItemClick(Object sender, EventArgs e) {
		// Setting the text runs IntervalTextChanged, which stores the value and moves the check
		// mark.
		intervalTextBox.Text = ResourceStrings.ResolveString(53107850);
	}

	private void Interval10ItemClick(Object sender, EventArgs e) {
		intervalTextBox.Text = ResourceStrings.ResolveString(53107842);
	}

	private void Interval20ItemClick(Object sender, EventArgs e) {
		intervalTextBox.Text = ResourceStrings.ResolveString(53107861);
	}

	private void Interval30ItemClick(Object sender, EventArgs e) {
		intervalTextBox.Text = ResourceStrings.ResolveString(53107884);
	}

	private void RescanItemClick(Object sender, EventArgs e) {
		if (Startup.History.Folders.Count > 0 || Startup.History.Files.Count > 0)
		{
			PrepareScan(true);
		}
	}

	private void ClearListItemClick(Object sender, EventArgs e) {
		// Clearing is handed to clearTimer, which first waits for any running scan to stop.
		clearTimer.Enabled = true;
	}

	private void OpenTrashItemClick(Object sender, EventArgs e) {
		OpenTrashFolder();
	}

	private void GrayscaleItemClick(Object sender, EventArgs e) {
		// Switches between grayscale and normal viewing and reloads the current image so the
		// change shows at once.
		if (Startup.ViewMode == ColorMode.None)
		{
			Startup.ViewMode = ColorMode.Grayscale;
			grayscaleItem.Image = this.checkImage;
		}
		else
		{
			Startup.ViewMode = ColorMode.None;
			grayscaleItem.Image = this.blankImage;
		}

		ReloadCurrent();
	}

	private void LoaderOptionItemClick(Object sender, EventArgs e) {
		// The assignment flips and stores the setting, and the check mark follows it.
		if (Startup.AutoRotate = !Startup.AutoRotate)
		{
			loaderOptionItem.Image = this.checkImage;
		}
		else
		{
			loaderOptionItem.Image = this.blankImage;
		}

		ReloadCurrent();
	}

	private void FullScreenItemClick(Object sender, EventArgs e) {
		this.ToggleFullScreen();
	}

	private void MinimizeItemClick(Object sender, EventArgs e) {
		this.WindowState = FormWindowState.Minimized;
	}

	private void InfoItemClick(Object sender, EventArgs e) {
		ToggleInfoWindow();
	}

	private void OptionsItemClick(Object sender, EventArgs e) {
		ShowAbout(false);
	}

	protected override void Dispose(Boolean disposing) {
		if (disposing && components != null)
			components.Dispose();
		// components owns the timers and context menus; disposing it stops the timers.
		base.Dispose(disposing);
	}

	/// <summary>
	/// Creates and wires all controls. Timers without an explicit interval run at 100 ms;
	/// slideshow, cursor, delete-arm and startup tick every second. commandWatcher reports only
	/// last-write changes to the command file and raises them on the UI thread through
	/// SynchronizingObject.
	/// </summary>
	private void InitializeComponent() {
		this.components = new Container();
		this.wallpaperItem = new ToolStripMenuItem();
		this.centerItem = new ToolStripMenuItem();
		this.tileItem = new ToolStripMenuItem();
		this.stretchItem = new ToolStripMenuItem();
		this.fitItem = new ToolStripMenuItem();
		this.fillItem = new ToolStripMenuItem();
		this.scanWorker = new BackgroundWorker();
		this.slideshowTimer = new Timer(this.components);
		this.scanTimer = new Timer(this.components);
		this.pictureBox = new PictureBox();
		this.imageContextMenu = new ContextMenuStrip(this.components);
		this.openWithItem = new ToolStripMenuItem();
		this.revealItem = new ToolStripMenuItem();
		this.contextSeparator1 = new ToolStripSeparator();
		this.copyImageItem = new ToolStripMenuItem();
		this.copyFileItem = new ToolStripMenuItem();
		this.copyPathItem = new ToolStripMenuItem();
		this.contextSeparator2 = new ToolStripSeparator();
		this.contextSeparator3 = new ToolStripSeparator();
		this.removeItem = new ToolStripMenuItem();
		this.deleteFileItem = new ToolStripMenuItem();
		this.toolbar = new MenuStrip();
		this.openItem = new ToolStripMenuItem();
		this.slideshowItem = new ToolStripMenuItem();
		this.folderStartItem = new ToolStripMenuItem();
		this.previousItem = new ToolStripMenuItem();
		this.nextItem = new ToolStripMenuItem();
		this.folderEndItem = new ToolStripMenuItem();
		this.shuffleItem = new ToolStripMenuItem();
		this.zoomItem = new ToolStripMenuItem();
		this.zoomMenu = new ContextMenuStrip(this.components);
		this.zoomInItem = new ToolStripMenuItem();
		this.zoomOutItem = new ToolStripMenuItem();
		this.zoomSeparator = new ToolStripSeparator();
		this.zoomFitItem = new ToolStripMenuItem();
		this.actualSizeItem = new ToolStripMenuItem();
		this.deleteItem = new ToolStripMenuItem();
		this.hideMenuItem = new ToolStripMenuItem();
		this.menuItem = new ToolStripMenuItem();
		this.mainMenu = new ContextMenuStrip(this.components);
		this.listItem = new ToolStripMenuItem();
		this.rescanItem = new ToolStripMenuItem();
		this.clearListItem = new ToolStripMenuItem();
		this.openTrashItem = new ToolStripMenuItem();
		this.menuSeparator1 = new ToolStripSeparator();
		this.intervalItem = new ToolStripMenuItem();
		this.interval5Item = new ToolStripMenuItem();
		this.interval10Item = new ToolStripMenuItem();
		this.interval20Item = new ToolStripMenuItem();
		this.interval30Item = new ToolStripMenuItem();
		this.intervalSeparator = new ToolStripSeparator();
		this.intervalTextBox = new ToolStripTextBox();
		this.colorItem = new ToolStripMenuItem();
		this.grayscaleItem = new ToolStripMenuItem();
		this.colorSeparator = new ToolStripSeparator();
		this.loaderOptionItem = new ToolStripMenuItem();
		this.menuSeparator2 = new ToolStripSeparator();
		this.fullScreenItem = new ToolStripMenuItem();
		this.minimizeItem = new ToolStripMenuItem();
		this.menuSeparator3 = new ToolStripSeparator();
		this.optionsItem = new ToolStripMenuItem();
		this.infoItem = new ToolStripMenuItem();
		this.errorLabel = new Label();
		this.toolbarBorder = new Label();
		this.imagePanel = new Panel();
		this.loadingLabel = new Label();
		this.commandWatcher = new FileSystemWatcher();
		this.startupTimer = new Timer(this.components);
		this.commandTimer = new Timer(this.components);
		this.activateTimer = new Timer(this.components);
		this.clearTimer = new Timer(this.components);
		this.cursorTimer = new Timer(this.components);
		this.deleteArmTimer = new Timer(this.components);
		((ISupportInitialize) this.pictureBox).BeginInit();
		this.imageContextMenu.SuspendLayout();
		this.toolbar.SuspendLayout();
		this.zoomMenu.SuspendLayout();
		this.mainMenu.SuspendLayout();
		this.imagePanel.SuspendLayout();
		((ISupportInitialize) this.commandWatcher).BeginInit();
		this.SuspendLayout();
		this.wallpaperItem.DropDownItems.AddRange(new ToolStripItem[]
		{
				this.centerItem,
				this.tileItem,
				this.stretchItem,
				this.fitItem,
				this.fillItem
		});
		this.wallpaperItem.ImageScaling = ToolStripItemImageScaling.None;
		this.wallpaperItem.Name = ResourceStrings.ResolveString(53107879);
		this.wallpaperItem.Size = new Size(216, 22);
		this.wallpaperItem.Text = ResourceStrings.ResolveString(53107893);
		this.centerItem.ImageScaling = ToolStripItemImageScaling.None;
		this.centerItem.Name = ResourceStrings.ResolveString(53107541);
		this.centerItem.Size = new Size(111, 22);
		this.centerItem.Text = ResourceStrings.ResolveString(53107557);
		this.centerItem.Click += this.CenterItemClick;
		this.tileItem.ImageScaling = ToolStripItemImageScaling.None;
		this.tileItem.Name = ResourceStrings.ResolveString(53107576);
		this.tileItem.Size = new Size(111, 22);
		this.tileItem.Text = ResourceStrings.ResolveString(53107470);
		this.tileItem.Click += this.TileItemClick;
		this.stretchItem.ImageScaling = ToolStripItemImageScaling.None;
		this.stretchItem.Name = ResourceStrings.ResolveString(53107459);
		this.stretchItem.Size = new Size(111, 22);
		this.stretchItem.Text = ResourceStrings.ResolveString(53107474);
		this.stretchItem.Click += this.StretchItemClick;
		this.fitItem.ImageScaling = ToolStripItemImageScaling.None;
		this.fitItem.Name = ResourceStrings.ResolveString(53107488);
		this.fitItem.Size = new Size(111, 22);
		this.fitItem.Text = ResourceStrings.ResolveString(53107511);
		this.fitItem.Click += this.FitItemClick;
		this.fillItem.ImageScaling = ToolStripItemImageScaling.None;
		this.fillItem.Name = ResourceStrings.ResolveString(53107657);
		this.fillItem.Size = new Size(111, 22);
		this.fillItem.Text = ResourceStrings.ResolveString(53107679);
		this.fillItem.Click += this.FillItemClick;
		this.scanWorker.WorkerReportsProgress = true;
		this.scanWorker.WorkerSupportsCancellation = true;
		this.scanWorker.DoWork += this.HandleScanDoWork;
		this.scanWorker.ProgressChanged += this.HandleScanProgress;
		this.scanWorker.RunWorkerCompleted += this.HandleScanCompleted;
		this.slideshowTimer.Interval = 1000;
		this.slideshowTimer.Tick += this.HandleSlideshowTick;
		this.scanTimer.Tick += this.HandleScanTimerTick;
		this.pictureBox.ContextMenuStrip = this.imageContextMenu;
		this.pictureBox.ErrorImage = null;
		this.pictureBox.InitialImage = null;
		this.pictureBox.Location = new Point(12, 53);
		this.pictureBox.Name = ResourceStrings.ResolveString(53107664);
		this.pictureBox.Size = new Size(660, 347);
		this.pictureBox.TabIndex = 0;
		this.pictureBox.TabStop = false;
		this.pictureBox.LoadCompleted += this.HandlePictureLoadCompleted;
		this.pictureBox.MouseDown += this.HandlePictureMouseDown;
		this.pictureBox.MouseMove += this.HandlePictureMouseMove;
		this.pictureBox.MouseUp += this.HandlePictureMouseUp;
		this.imageContextMenu.Items.AddRange(new ToolStripItem[]
		{
				this.openWithItem,
				this.revealItem,
				this.contextSeparator1,
				this.copyImageItem,
				this.copyFileItem,
				this.copyPathItem,
				this.contextSeparator2,
				this.wallpaperItem,
				this.contextSeparator3,
				this.removeItem,
				this.deleteFileItem
		});
		this.imageContextMenu.Name = ResourceStrings.ResolveString(53107680);
		this.imageContextMenu.Size = new Size(217, 198);
		this.imageContextMenu.Opening += this.ImageContextMenuOpening;
		this.openWithItem.ImageScaling = ToolStripItemImageScaling.None;
		this.openWithItem.Name = ResourceStrings.ResolveString(53107703);
		this.openWithItem.ShortcutKeyDisplayString = String.Empty;
		this.openWithItem.Size = new Size(216, 22);
		this.openWithItem.Text = ResourceStrings.ResolveString(53107585);
		this.openWithItem.Click += this.OpenWithItemClick;
		this.revealItem.ImageScaling = ToolStripItemImageScaling.None;
		this.revealItem.Name = ResourceStrings.ResolveString(53102985);
		this.revealItem.ShortcutKeyDisplayString = ResourceStrings.ResolveString(53107628);
		this.revealItem.Size = new Size(216, 22);
		this.revealItem.Text = ResourceStrings.ResolveString(53107623);
		this.revealItem.ToolTipText = ResourceStrings.ResolveString(53107633);
		this.revealItem.Click += this.RevealItemClick;
		this.contextSeparator1.Name = ResourceStrings.ResolveString(53107325);
		this.contextSeparator1.Size = new Size(213, 6);
		this.copyImageItem.ImageScaling = ToolStripItemImageScaling.None;
		this.copyImageItem.Name = ResourceStrings.ResolveString(53107313);
		this.copyImageItem.ShortcutKeyDisplayString = ResourceStrings.ResolveString(53107201);
		this.copyImageItem.Size = new Size(216, 22);
		this.copyImageItem.Text = ResourceStrings.ResolveString(53107220);
		this.copyImageItem.Click += this.CopyImageItemClick;
		this.copyFileItem.ImageScaling = ToolStripItemImageScaling.None;
		this.copyFileItem.Name = ResourceStrings.ResolveString(53107239);
		this.copyFileItem.Size = new Size(216, 22);
		this.copyFileItem.Text = ResourceStrings.ResolveString(53107249);
		this.copyFileItem.Click += this.CopyFileItemClick;
		this.copyPathItem.ImageScaling = ToolStripItemImageScaling.None;
		this.copyPathItem.Name = ResourceStrings.ResolveString(53107393);
		this.copyPathItem.Size = new Size(216, 22);
		this.copyPathItem.Text = ResourceStrings.ResolveString(53107411);
		this.copyPathItem.Click += this.CopyPathItemClick;
		this.contextSeparator2.Name = ResourceStrings.ResolveString(53107454);
		this.contextSeparator2.Size = new Size(213, 6);
		this.contextSeparator3.Name = ResourceStrings.ResolveString(53107442);
		this.contextSeparator3.Size = new Size(213, 6);
		this.removeItem.ImageScaling = ToolStripItemImageScaling.None;
		this.removeItem.Name = ResourceStrings.ResolveString(53107334);
		this.removeItem.ShortcutKeyDisplayString = ResourceStrings.ResolveString(53107349);
		this.removeItem.Size = new Size(216, 22);
		this.removeItem.Text = ResourceStrings.ResolveString(53107375);
		this.removeItem.Click += this.RemoveItemClick;
		this.deleteFileItem.ImageScaling = ToolStripItemImageScaling.None;
		this.deleteFileItem.Name = ResourceStrings.ResolveString(53107380);
		this.deleteFileItem.ShortcutKeyDisplayString = ResourceStrings.ResolveString(53107015);
		this.deleteFileItem.Size = new Size(216, 22);
		this.deleteFileItem.Text = ResourceStrings.ResolveString(53107028);
		this.deleteFileItem.Click += this.DeleteFileItemClick;
		this.toolbar.GripMargin = new Padding(0);
		this.toolbar.Items.AddRange(new ToolStripItem[]
		{
				this.openItem,
				this.slideshowItem,
				this.folderStartItem,
				this.previousItem,
				this.nextItem,
				this.folderEndItem,
				this.shuffleItem,
				this.zoomItem,
				this.deleteItem,
				this.hideMenuItem,
				this.menuItem
		});
		this.toolbar.Location = new Point(0, 0);
		this.toolbar.Name = ResourceStrings.ResolveString(53107040);
		this.toolbar.Padding = new Padding(0);
		this.toolbar.ShowItemToolTips = true;
		this.toolbar.Size = new Size(684, 36);
		this.toolbar.TabIndex = 3;
		this.toolbar.MouseDown += this.HandleToolbarMouseDown;
		this.toolbar.MouseLeave += this.HandleToolbarMouseLeave;
		this.toolbar.MouseMove += this.HandleToolbarMouseMove;
		this.openItem.ImageScaling = ToolStripItemImageScaling.None;
		this.openItem.Name = ResourceStrings.ResolveString(53107062);
		this.openItem.Size = new Size(45, 36);
		this.openItem.Text = ResourceStrings.ResolveString(53100892);
		this.openItem.TextImageRelation = TextImageRelation.ImageAboveText;
		this.openItem.Click += this.OpenItemClick;
		this.slideshowItem.ImageScaling = ToolStripItemImageScaling.None;
		this.slideshowItem.Name = ResourceStrings.ResolveString(53106948);
		this.slideshowItem.Size = new Size(41, 36);
		this.slideshowItem.Text = ResourceStrings.ResolveString(53102592);
		this.slideshowItem.TextImageRelation = TextImageRelation.ImageAboveText;
		this.slideshowItem.Click += this.SlideshowItemClick;
		this.folderStartItem.ImageScaling = ToolStripItemImageScaling.None;
		this.folderStartItem.Name = ResourceStrings.ResolveString(53106970);
		this.folderStartItem.Size = new Size(41, 36);
		this.folderStartItem.Text = ResourceStrings.ResolveString(53106987);
		this.folderStartItem.TextImageRelation = TextImageRelation.ImageAboveText;
		this.folderStartItem.Click += this.FolderStartItemClick;
		this.folderStartItem.MouseEnter += this.FolderStartItemMouseEnter;
		this.previousItem.ImageScaling = ToolStripItemImageScaling.None;
		this.previousItem.Name = ResourceStrings.ResolveString(53107007);
		this.previousItem.Size = new Size(42, 36);
		this.previousItem.Text = ResourceStrings.ResolveString(53107149);
		this.previousItem.TextImageRelation = TextImageRelation.ImageAboveText;
		this.previousItem.Click += this.PreviousItemClick;
		this.nextItem.ImageScaling = ToolStripItemImageScaling.None;
		this.nextItem.Name = ResourceStrings.ResolveString(53107142);
		this.nextItem.Size = new Size(43, 36);
		this.nextItem.Text = ResourceStrings.ResolveString(53107156);
		this.nextItem.TextImageRelation = TextImageRelation.ImageAboveText;
		this.nextItem.Click += this.NextItemClick;
		this.folderEndItem.ImageScaling = ToolStripItemImageScaling.None;
		this.folderEndItem.Name = ResourceStrings.ResolveString(53107177);
		this.folderEndItem.Size = new Size(40, 36);
		this.folderEndItem.Text = ResourceStrings.ResolveString(53107199);
		this.folderEndItem.TextImageRelation = TextImageRelation.ImageAboveText;
		this.folderEndItem.Click += this.FolderEndItemClick;
		this.folderEndItem.MouseEnter += this.FolderEndItemMouseEnter;
		this.shuffleItem.ImageScaling = ToolStripItemImageScaling.None;
		this.shuffleItem.Name = ResourceStrings.ResolveString(53107184);
		this.shuffleItem.Size = new Size(47, 36);
		this.shuffleItem.Text = ResourceStrings.ResolveString(53102814);
		this.shuffleItem.TextImageRelation = TextImageRelation.ImageAboveText;
		this.shuffleItem.Click += this.ShuffleItemClick;
		this.zoomItem.DropDown = this.zoomMenu;
		this.zoomItem.Image = Resources2.ZoomIcon();
		this.zoomItem.ImageScaling = ToolStripItemImageScaling.None;
		this.zoomItem.Name = ResourceStrings.ResolveString(53107073);
		this.zoomItem.Size = new Size(44, 36);
		this.zoomItem.TextImageRelation = TextImageRelation.ImageAboveText;
		this.zoomMenu.Items.AddRange(new ToolStripItem[]
		{
				this.zoomInItem,
				this.zoomOutItem,
				this.zoomSeparator,
				this.zoomFitItem,
				this.actualSizeItem
		});
		this.zoomMenu.Name = ResourceStrings.ResolveString(53107095);
		this.zoomMenu.OwnerItem = this.zoomItem;
		this.zoomMenu.Size = new Size(147, 98);
		this.zoomInItem.ImageScaling = ToolStripItemImageScaling.None;
		this.zoomInItem.Name = ResourceStrings.ResolveString(53107108);
		this.zoomInItem.ShortcutKeyDisplayString = String.Empty;
		this.zoomInItem.ShortcutKeys = Keys.Control | Keys.Oemplus;
		this.zoomInItem.ShowShortcutKeys = false;
		this.zoomInItem.Size = new Size(146, 22);
		this.zoomInItem.Text = ResourceStrings.ResolveString(53107124);
		this.zoomInItem.Click += this.ZoomInItemClick;
		this.zoomOutItem.ImageScaling = ToolStripItemImageScaling.None;
		this.zoomOutItem.Name = ResourceStrings.ResolveString(53106762);
		this.zoomOutItem.ShortcutKeyDisplayString = String.Empty;
		this.zoomOutItem.ShortcutKeys = Keys.Control | Keys.OemMinus;
		this.zoomOutItem.ShowShortcutKeys = false;
		this.zoomOutItem.Size = new Size(146, 22);
		this.zoomOutItem.Text = ResourceStrings.ResolveString(53106773);
		this.zoomOutItem.Click += this.ZoomOutItemClick;
		this.zoomSeparator.Name = ResourceStrings.ResolveString(53106794);
		this.zoomSeparator.Size = new Size(143, 6);
		this.zoomFitItem.ImageScaling = ToolStripItemImageScaling.None;
		this.zoomFitItem.Name = ResourceStrings.ResolveString(53106814);
		this.zoomFitItem.Size = new Size(146, 22);
		this.zoomFitItem.Text = ResourceStrings.ResolveString(53106697);
		this.zoomFitItem.Click += this.ZoomFitItemClick;
		this.actualSizeItem.ImageScaling = ToolStripItemImageScaling.None;
		this.actualSizeItem.Name = ResourceStrings.ResolveString(53106709);
		this.actualSizeItem.Size = new Size(146, 22);
		this.actualSizeItem.Text = ResourceStrings.ResolveString(53106723);
		this.actualSizeItem.Click += this.ActualSizeItemClick;
		this.deleteItem.ImageScaling = ToolStripItemImageScaling.None;
		this.deleteItem.Name = ResourceStrings.ResolveString(53103125);
		this.deleteItem.Size = new Size(47, 36);
		this.deleteItem.Text = ResourceStrings.ResolveString(53100861);
		this.deleteItem.TextImageRelation = TextImageRelation.ImageAboveText;
		this.deleteItem.Click += this.DeleteItemClick;
		this.deleteItem.MouseEnter += this.DeleteItemMouseEnter;
		this.hideMenuItem.Alignment = ToolStripItemAlignment.Right;
		this.hideMenuItem.Image = Resources2.QuitIcon();
		this.hideMenuItem.ImageScaling = ToolStripItemImageScaling.None;
		this.hideMenuItem.Name = ResourceStrings.ResolveString(53106895);
		this.hideMenuItem.Size = new Size(44, 36);
		this.hideMenuItem.ToolTipText = ResourceStrings.ResolveString(53106908);
		this.hideMenuItem.Visible = false;
		this.hideMenuItem.Click += this.HideMenuItemClick;
		this.menuItem.Alignment = ToolStripItemAlignment.Right;
		this.menuItem.DropDown = this.mainMenu;
		this.menuItem.Image = Resources2.MenuIcon();
		this.menuItem.ImageScaling = ToolStripItemImageScaling.None;
		this.menuItem.Name = ResourceStrings.ResolveString(53106897);
		this.menuItem.Size = new Size(44, 36);
		this.mainMenu.Items.AddRange(new ToolStripItem[]
		{
				this.listItem,
				this.openTrashItem,
				this.menuSeparator1,
				this.intervalItem,
				this.colorItem,
				this.menuSeparator2,
				this.fullScreenItem,
				this.minimizeItem,
				this.menuSeparator3,
				this.optionsItem,
				this.infoItem
		});
		this.mainMenu.Name = ResourceStrings.ResolveString(53107680);
		this.mainMenu.OwnerItem = this.menuItem;
		this.mainMenu.Size = new Size(187, 220);
		this.listItem.DropDownItems.AddRange(new ToolStripItem[]
		{
				this.rescanItem,
				this.clearListItem
		});
		this.listItem.ImageScaling = ToolStripItemImageScaling.None;
		this.listItem.Name = ResourceStrings.ResolveString(53106918);
		this.listItem.Size = new Size(186, 22);
		this.listItem.Text = ResourceStrings.ResolveString(53106934);
		this.rescanItem.ImageScaling = ToolStripItemImageScaling.None;
		this.rescanItem.Name = ResourceStrings.ResolveString(53106817);
		this.rescanItem.Size = new Size(110, 22);
		this.rescanItem.Text = ResourceStrings.ResolveString(53106833);
		this.rescanItem.Click += this.RescanItemClick;
		this.clearListItem.ImageScaling = ToolStripItemImageScaling.None;
		this.clearListItem.Name = ResourceStrings.ResolveString(53106852);
		this.clearListItem.Size = new Size(110, 22);
		this.clearListItem.Text = ResourceStrings.ResolveString(53106869);
		this.clearListItem.Click += this.ClearListItemClick;
		this.openTrashItem.ImageScaling = ToolStripItemImageScaling.None;
		this.openTrashItem.Name = ResourceStrings.ResolveString(53106505);
		this.openTrashItem.ShortcutKeyDisplayString = ResourceStrings.ResolveString(53106522);
		this.openTrashItem.Size = new Size(186, 22);
		this.openTrashItem.Text = ResourceStrings.ResolveString(53106541);
		this.openTrashItem.Click += this.OpenTrashItemClick;
		this.menuSeparator1.Name = ResourceStrings.ResolveString(53106549);
		this.menuSeparator1.Size = new Size(183, 6);
		this.intervalItem.DropDownItems.AddRange(new ToolStripItem[]
		{
				this.interval5Item,
				this.interval10Item,
				this.interval20Item,
				this.interval30Item,
				this.intervalSeparator,
				this.intervalTextBox
		});
		this.intervalItem.ImageScaling = ToolStripItemImageScaling.None;
		this.intervalItem.Name = ResourceStrings.ResolveString(53106446);
		this.intervalItem.Size = new Size(186, 22);
		this.intervalItem.Text = ResourceStrings.ResolveString(53106456);
		this.interval5Item.ImageScaling = ToolStripItemImageScaling.None;
		this.interval5Item.Name = ResourceStrings.ResolveString(53106465);
		this.interval5Item.Size = new Size(135, 22);
		this.interval5Item.Text = ResourceStrings.ResolveString(53106487);
		this.interval5Item.Click += this.Interval5ItemClick;
		this.interval10Item.ImageScaling = ToolStripItemImageScaling.None;
		this.interval10Item.Name = ResourceStrings.ResolveString(53106635);
		this.interval10Item.Size = new Size(135, 22);
		this.interval10Item.Text = ResourceStrings.ResolveString(53106648);
		this.interval10Item.Click += this.Interval10ItemClick;
		this.interval20Item.ImageScaling = ToolStripItemImageScaling.None;
		this.interval20Item.Name = ResourceStrings.ResolveString(53106671);
		this.interval20Item.Size = new Size(135, 22);
		this.interval20Item.Text = ResourceStrings.ResolveString(53106684);
		this.interval20Item.Click += this.Interval20ItemClick;
		this.interval30Item.ImageScaling = ToolStripItemImageScaling.None;
		this.interval30Item.Name = ResourceStrings.ResolveString(53106675);
		this.interval30Item.Size = new Size(135, 22);
		this.interval30Item.Text = ResourceStrings.ResolveString(53106560);
		this.interval30Item.Click += this.Interval30ItemClick;
		this.intervalSeparator.Name = ResourceStrings.ResolveString(53106583);
		this.intervalSeparator.Size = new Size(132, 6);
		this.intervalTextBox.AutoSize = false;
		this.intervalTextBox.BorderStyle = BorderStyle.FixedSingle;
		this.intervalTextBox.Name = ResourceStrings.ResolveString(53106597);
		this.intervalTextBox.Size = new Size(75, 23);
		this.intervalTextBox.TextBoxTextAlign = HorizontalAlignment.Center;
		this.intervalTextBox.ToolTipText = ResourceStrings.ResolveString(53106614);
		this.intervalTextBox.TextChanged += this.IntervalTextChanged;
		this.colorItem.DropDownItems.AddRange(new ToolStripItem[]
		{
				this.grayscaleItem,
				this.colorSeparator,
				this.loaderOptionItem
		});
		this.colorItem.ImageScaling = ToolStripItemImageScaling.None;
		this.colorItem.Name = ResourceStrings.ResolveString(53106284);
		this.colorItem.Size = new Size(186, 22);
		this.colorItem.Text = ResourceStrings.ResolveString(53106303);
		this.grayscaleItem.ImageScaling = ToolStripItemImageScaling.None;
		this.grayscaleItem.Name = ResourceStrings.ResolveString(53106187);
		this.grayscaleItem.Size = new Size(134, 22);
		this.grayscaleItem.Text = ResourceStrings.ResolveString(53106196);
		this.grayscaleItem.Click += this.GrayscaleItemClick;
		this.colorSeparator.Name = ResourceStrings.ResolveString(53106212);
		this.colorSeparator.Size = new Size(131, 6);
		this.loaderOptionItem.ImageScaling = ToolStripItemImageScaling.None;
		this.loaderOptionItem.Name = ResourceStrings.ResolveString(53106232);
		this.loaderOptionItem.Size = new Size(134, 22);
		this.loaderOptionItem.Text = ResourceStrings.ResolveString(53106374);
		this.loaderOptionItem.ToolTipText = ResourceStrings.ResolveString(53106384);
		this.loaderOptionItem.Click += this.LoaderOptionItemClick;
		this.menuSeparator2.Name = ResourceStrings.ResolveString(53106326);
		this.menuSeparator2.Size = new Size(183, 6);
		this.fullScreenItem.ImageScaling = ToolStripItemImageScaling.None;
		this.fullScreenItem.Name = ResourceStrings.ResolveString(53106347);
		this.fullScreenItem.ShortcutKeyDisplayString = ResourceStrings.ResolveString(53106359);
		this.fullScreenItem.Size = new Size(186, 22);
		this.fullScreenItem.Text = ResourceStrings.ResolveString(53105993);
		this.fullScreenItem.Click += this.FullScreenItemClick;
		this.minimizeItem.ImageScaling = ToolStripItemImageScaling.None;
		this.minimizeItem.Name = ResourceStrings.ResolveString(53106007);
		this.minimizeItem.ShortcutKeyDisplayString = String.Empty;
		this.minimizeItem.Size = new Size(186, 22);
		this.minimizeItem.Text = ResourceStrings.ResolveString(53106017);
		this.minimizeItem.Click += this.MinimizeItemClick;
		this.menuSeparator3.Name = ResourceStrings.ResolveString(53106038);
		this.menuSeparator3.Size = new Size(183, 6);
		this.optionsItem.ImageScaling = ToolStripItemImageScaling.None;
		this.optionsItem.Name = ResourceStrings.ResolveString(53105931);
		this.optionsItem.ShortcutKeyDisplayString = ResourceStrings.ResolveString(53105944);
		this.optionsItem.Size = new Size(186, 22);
		this.optionsItem.Text = ResourceStrings.ResolveString(53104139);
		this.optionsItem.Click += this.OptionsItemClick;
		this.infoItem.ImageScaling = ToolStripItemImageScaling.None;
		this.infoItem.Name = ResourceStrings.ResolveString(53105939);
		this.infoItem.ShortcutKeyDisplayString = ResourceStrings.ResolveString(53105958);
		this.infoItem.Size = new Size(186, 22);
		this.infoItem.Text = ResourceStrings.ResolveString(53108162);
		this.infoItem.Click += this.InfoItemClick;
		this.errorLabel.AutoSize = true;
		this.errorLabel.Dock = DockStyle.Bottom;
		this.errorLabel.Font = new Font(ResourceStrings.ResolveString(53105977), 9F, FontStyle.Regular, GraphicsUnit.Point, (Byte) 0);
		this.errorLabel.Location = new Point(0, 397);
		this.errorLabel.Name = ResourceStrings.ResolveString(53106126);
		this.errorLabel.Size = new Size(13, 15);
		this.errorLabel.TabIndex = 4;
		this.errorLabel.Text = ResourceStrings.ResolveString(53108650);
		this.errorLabel.Visible = false;
		this.toolbarBorder.Dock = DockStyle.Top;
		this.toolbarBorder.Font = new Font(ResourceStrings.ResolveString(53105977), 9F, FontStyle.Regular, GraphicsUnit.Point, (Byte) 0);
		this.toolbarBorder.Location = new Point(0, 36);
		this.toolbarBorder.Name = ResourceStrings.ResolveString(53106141);
		this.toolbarBorder.Size = new Size(684, 1);
		this.toolbarBorder.TabIndex = 5;
		this.imagePanel.BackColor = Color.FromArgb(28, 28, 28);
		this.imagePanel.ContextMenuStrip = this.imageContextMenu;
		this.imagePanel.Controls.Add(this.loadingLabel);
		this.imagePanel.Controls.Add(this.pictureBox);
		this.imagePanel.Dock = DockStyle.Fill;
		this.imagePanel.Location = new Point(0, 0);
		this.imagePanel.Name = ResourceStrings.ResolveString(53106130);
		this.imagePanel.Size = new Size(684, 412);
		this.imagePanel.TabIndex = 6;
		this.imagePanel.MouseDown += this.HandlePanelMouseDown;
		this.imagePanel.MouseMove += this.HandlePanelMouseMove;
		this.loadingLabel.AutoSize = true;
		this.loadingLabel.Location = new Point(300, 200);
		this.loadingLabel.Name = ResourceStrings.ResolveString(53106147);
		this.loadingLabel.Size = new Size(54, 13);
		this.loadingLabel.TabIndex = 1;
		this.loadingLabel.Text = ResourceStrings.ResolveString(53106162);
		this.loadingLabel.Visible = false;
		this.commandWatcher.EnableRaisingEvents = true;
		this.commandWatcher.Filter = ResourceStrings.ResolveString(53108221);
		this.commandWatcher.NotifyFilter = NotifyFilters.LastWrite;
		this.commandWatcher.SynchronizingObject = this;
		this.commandWatcher.Changed += this.HandleCommandFileChanged;
		this.startupTimer.Interval = 1000;
		this.startupTimer.Tick += this.HandleStartupTimerTick;
		this.commandTimer.Tick += this.HandleCommandTimerTick;
		this.activateTimer.Tick += this.HandleActivateTimerTick;
		this.clearTimer.Tick += this.HandleClearTimerTick;
		this.cursorTimer.Enabled = true;
		this.cursorTimer.Interval = 1000;
		this.cursorTimer.Tick += this.HandleCursorTimerTick;
		this.deleteArmTimer.Interval = 1000;
		this.deleteArmTimer.Tick += this.HandleDeleteArmTimerTick;
		this.AllowDrop = true;
		this.AutoScaleDimensions = new SizeF(6F, 13F);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.ClientSize = new Size(684, 412);
		this.Controls.Add(this.errorLabel);
		this.Controls.Add(this.toolbarBorder);
		this.Controls.Add(this.toolbar);
		this.Controls.Add(this.imagePanel);
		this.KeyPreview = true;
		this.MainMenuStrip = this.toolbar;
		this.MinimumSize = new Size(120, 100);
		this.Name = ResourceStrings.ResolveString(53106077);
		this.SafeClientSize = new Size(684, 412);
		this.SafeLocation = new Point(15, 15);
		this.Activated += this.HandleActivated;
		this.Deactivate += this.HandleDeactivate;
		this.FormClosing += this.HandleFormClosing;
		this.Shown += this.HandleShown;
		this.DragDrop += this.HandleDragDrop;
		this.DragEnter += this.HandleDragEnter;
		this.KeyDown += this.HandleKeyDown;
		this.KeyUp += this.HandleKeyUp;
		((ISupportInitialize) this.pictureBox).EndInit();
		this.imageContextMenu.ResumeLayout(false);
		this.toolbar.ResumeLayout(false);
		this.toolbar.PerformLayout();
		this.zoomMenu.ResumeLayout(false);
		this.mainMenu.ResumeLayout(false);
		this.imagePanel.ResumeLayout(false);
		this.imagePanel.PerformLayout();
		((ISupportInitialize) this.commandWatcher).EndInit();
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
