using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// The settings window (F2): each change takes effect at once on the viewer it was given.
/// </summary>
public sealed class InfoWindow : Form
{
    private readonly ImageViewer viewer;

    private TabControl tabs;

    private Button okButton;

    private FolderBrowserDialog trashDialog;

    private ColorDialog colorDialog;

    private Label trashLabel;

    private FlowLayoutPanel page;

    public InfoWindow(ImageViewer viewer)
    {
        this.viewer = viewer;
        // ReadInfo builds the pages now; later they are rebuilt only after ClearInfo has emptied
        // them.
        InitializeComponent();
        base.Icon = Resources2.AppIcon();
        base.Font = Startup.GetUiFont();
        base.BackColor = Startup.BorderColor;
        base.ForeColor = Startup.TextColor;
        base.Text = Application.ProductName + " " + ResourceStrings.ResolveString(53108162);
        ReadInfo();
    }

    /// <summary>
    /// Clears what the window holds, so that the next show reads the settings afresh.
    /// </summary>
    public void ClearInfo()
    {
        // Disposing a page takes it out of the TabControl, so index 0 always holds the next one
        // and the loop ends when none remain.
        while (tabs.TabPages.Count > 0)
        {
            tabs.TabPages[0].Dispose();
        }
    }

    /// <summary>
    /// Hides the window as the viewer's F2 does, and hands the keyboard back to the viewer.
    /// </summary>
    private void HideInfo()
    {
        Hide();
        // Emptying the tabs makes OnVisibleChanged rebuild every page on the next show, so the
        // system checks read their state afresh.
        ClearInfo();
        viewer.RaiseWindow(false);
        // Mono hands the keys to the focused control even once its window is hidden.
        viewer.Focus();
    }

    private void OnVisibleChanged(object sender, EventArgs e)
    {
        // The first show finds the pages the constructor built; a show after ClearInfo finds none
        // and rebuilds them.
        if (base.Visible && tabs.TabPages.Count == 0)
        {
            ReadInfo();
        }
    }

    /// <summary>
    /// Every Add call puts its control on the page made by the latest AddPage, so each setting
    /// belongs to the page added just before it. Initial values are read from Startup at this
    /// moment.
    /// </summary>
    private void ReadInfo()
    {
        AddPage("Window");
        AddCheck("ShowBorder", "Border", Startup.ShowBorder, delegate(bool value)
        {
            viewer.Border = Startup.ShowBorder = value;
            // The hide item is shown while the border or title bar is off, or the viewer is
            // fullscreen.
            viewer.hideMenuItem.Visible = !Startup.ShowBorder || !Startup.ShowTitleBar || viewer.Fullscreen;
        });
        AddCheck("ShowTitleBar", "Title bar", Startup.ShowTitleBar, delegate(bool value)
        {
            viewer.TitleBar = Startup.ShowTitleBar = value;
            viewer.hideMenuItem.Visible = !Startup.ShowBorder || !Startup.ShowTitleBar || viewer.Fullscreen;
        });
        AddCheck("ShowInTaskbar", "Show in the taskbar", Startup.ShowInTaskbar, delegate(bool value)
        {
            // The minimize item is enabled only while the window is in the taskbar.
            viewer.ShowInTaskbar = viewer.minimizeItem.Enabled = Startup.ShowInTaskbar = value;
        });
        // Stored as a percentage from 20 to 100; the form takes a fraction, so 80 becomes 0.8.
        AddNumber("Opacity", "Opacity (%)", Startup.Opacity, 20, 100, delegate(int value)
        {
            Startup.Opacity = (byte)value;
            viewer.Opacity = value / 100D;
        });
        // The item order must match DockSide and PinMode, since the selected index is cast to
        // both.
        AddChoice("PinSide", "Pin to a screen edge", new string[] { "None", "Left", "Right", "Top", "Bottom" }, (int)Startup.PinSide, delegate(int value)
        {
            Startup.PinSide = (DockSide)value;
            viewer.Pin = (PELRIMEX.Com.PinMode)value;
            viewer.PinForm();
        });
        AddCheck("SnapToEdges", "Snap to the screen edges", Startup.SnapToEdges, delegate(bool value)
        {
            viewer.SnapToEdges = Startup.SnapToEdges = value;
        });

        AddPage("Toolbar");
        // The index is stored as it is, so reordering these items changes what a saved value
        // means.
        AddChoice("ToolbarPosition", "Position", new string[] { "Top", "Bottom", "Left", "Right" }, Startup.ToolbarPosition, delegate(int value)
        {
            Startup.ToolbarPosition = (byte)value;
            viewer.ApplyMenuLayout();
            viewer.UpdateSlideshowItem();
        });
        AddNumber("ToolbarIconSize", "Icon size", Startup.ToolbarIconSize, 16, 64, delegate(int value)
        {
            Startup.ToolbarIconSize = (byte)value;
            viewer.ApplyIcons();
        });
        AddChoice("ToolbarDisplayStyle", "Show", new string[] { "Icons and text", "Icons", "Text" }, Startup.ToolbarDisplayStyle, delegate(int value)
        {
            Startup.ToolbarDisplayStyle = (byte)value;
            viewer.ApplyDisplayStyle();
            viewer.UpdateSlideshowItem();
        });
        AddChoice("ToolbarTextRelation", "Text", new string[] { "Under the icon", "Above the icon", "Right of the icon", "Left of the icon" }, Startup.ToolbarTextRelation, delegate(int value)
        {
            Startup.ToolbarTextRelation = (byte)value;
            viewer.ApplyTextRelation();
        });
        // The value goes straight to the viewer; nothing here writes Startup.AutoHideToolbar.
        AddCheck("AutoHideToolbar", "Hide until the mouse comes", Startup.AutoHideToolbar, viewer.SetChromeHidden);
        AddCheck("ShowOpenButton", "Open button", Startup.ShowOpenButton, delegate(bool value)
        {
            Startup.ShowOpenButton = value;
            viewer.ApplyMenuVisibility();
        });
        AddCheck("ShowFolderButtons", "Folder start and end buttons", Startup.ShowFolderButtons, delegate(bool value)
        {
            Startup.ShowFolderButtons = value;
            viewer.ApplyMenuVisibility();
        });
        AddCheck("ShowShuffleButton", "Shuffle button", Startup.ShowShuffleButton, delegate(bool value)
        {
            Startup.ShowShuffleButton = value;
            viewer.ApplyMenuVisibility();
        });
        AddCheck("ShowZoomButton", "Zoom button", Startup.ShowZoomButton, delegate(bool value)
        {
            Startup.ShowZoomButton = value;
            viewer.ApplyMenuVisibility();
        });
        AddCheck("ShowDeleteButton", "Delete button", Startup.ShowDeleteButton, delegate(bool value)
        {
            Startup.ShowDeleteButton = value;
            viewer.ApplyMenuVisibility();
        });

        AddPage("Slideshow");
        // These handlers only store the value; the viewer is not updated here.
        AddCheck("StartPlaying", "Start playing", Startup.StartPlaying, delegate(bool value) { Startup.StartPlaying = value; });
        AddCheck("StartShuffled", "Start shuffled", Startup.StartShuffled, delegate(bool value) { Startup.StartShuffled = value; });
        AddCheck("HideIdleCursor", "Hide the idle cursor", Startup.HideIdleCursor, delegate(bool value) { Startup.HideIdleCursor = value; });
        // The items are the enum's names, so casting the index back relies on SortOrder values
        // running 0, 1, 2 without gaps.
        AddChoice("SortMode", "Sort order", Enum.GetNames(typeof(SortOrder)), (int)Startup.SortMode, delegate(int value) { Startup.SortMode = (SortOrder)value; });
        AddCheck("ShowJpeg", "JPEG", Startup.ShowJpeg, delegate(bool value) { Startup.ShowJpeg = value; });
        AddCheck("ShowPng", "PNG", Startup.ShowPng, delegate(bool value) { Startup.ShowPng = value; });
        AddCheck("ShowBmp", "BMP", Startup.ShowBmp, delegate(bool value) { Startup.ShowBmp = value; });
        AddCheck("ShowGif", "GIF", Startup.ShowGif, delegate(bool value) { Startup.ShowGif = value; });
        AddCheck("KeepHistory", "Remember the list", Startup.KeepHistory, delegate(bool value) { Startup.KeepHistory = value; });

        AddPage("Colors");
        // Each handler only stores the color; AddColor then repaints this window and the viewer.
        AddColor("BackColor", "Background", delegate(Color color) { Startup.BackColor = color; });
        AddColor("HeaderColor", "Header", delegate(Color color) { Startup.HeaderColor = color; });
        AddColor("TextColor", "Text", delegate(Color color) { Startup.TextColor = color; });
        AddColor("HighlightColor", "Highlight", delegate(Color color) { Startup.HighlightColor = color; });
        AddColor("BorderColor", "Border", delegate(Color color) { Startup.BorderColor = color; });
        AddColor("ShadowColor", "Shadow", delegate(Color color) { Startup.ShadowColor = color; });
        AddColor("AccentColor", "Accent", delegate(Color color)
        {
            Startup.AccentColor = color;
            Startup.UseCustomAccent = true;
        });
        AddCheck("AccentFrame", "Frame in the accent color", Startup.AccentFrame, delegate(bool value)
        {
            Startup.AccentFrame = value;
            viewer.ApplyIcons();
        });
        AddButton("ResetColors", "Default colors", delegate
        {
            // No color dialog runs here, so the repaint is called directly.
            Startup.InitializeColors();
            ApplyColors();
        });

        AddPage("Trash");
        AddCheck("UseTrashFolder", "Use the trash folder instead of the recycle bin", Startup.UseTrashFolder, delegate(bool value) { Startup.UseTrashFolder = value; });
        // Kept in a field so both trash buttons can update the shown path.
        trashLabel = new Label();
        trashLabel.AutoSize = true;
        trashLabel.Text = Startup.TrashFolder;
        page.Controls.Add(trashLabel);
        AddButton("ChooseTrash", "Choose the trash folder", delegate
        {
            // On Cancel nothing is changed or saved.
            if (trashDialog.ShowDialog(this) == DialogResult.OK)
            {
                trashLabel.Text = Startup.TrashFolder = trashDialog.SelectedPath;
                Startup.SaveTrashFolder();
            }
        });
        AddButton("DefaultTrash", "Default trash folder", delegate
        {
            // The default is not saved: the file holding the chosen folder is deleted instead.
            Startup.DeleteTrashFolderFile();
            trashLabel.Text = Startup.TrashFolder = Startup.DefaultTrashFolder;
        });

        AddPage("Windows");
        // The box shows the system's state when the page is built, not a stored setting.
        AddCheck("FileTypes", "Open the chosen image types with " + Application.ProductName, IsRegistered(), delegate(bool value)
        {
            // With no extensions selected, toggling the box changes nothing.
            foreach (string extension in Startup.GetSelectedExtensions())
            {
                if (value)
                {
                    Startup.RegisterFileType(extension);
                }
                else
                {
                    FileAssociationRegistry.Unregister(extension, true);
                }
            }
        });
        AddCheck("SendTo", "Send To entry", Startup.IsShortcutToThisExe(false), delegate(bool value)
        {
            // A failure is shown in a message box; the check stays as the user set it.
            try
            {
                if (value)
                {
                    IWshRuntimeLibrary.IWshShortcut shortcut = (IWshRuntimeLibrary.IWshShortcut)new IWshRuntimeLibrary.WshShellClass().CreateShortcut(Startup.SendToShortcutPath);
                    shortcut.TargetPath = Path.GetFullPath(Application.ExecutablePath);
                    shortcut.Save();
                }
                else
                {
                    // File.Delete raises no error when the shortcut is already gone.
                    File.Delete(Startup.SendToShortcutPath);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        });
        AddCheck("StartWithWindows", "Start with Windows", StartupRegistration.IsStartupEnabled(true), delegate(bool value)
        {
            StartupRegistration.SetStartupEnabled(true, value);
        });

        AddPage("Font");
        AddButton("Language", "Language and font", delegate
        {
            // The dialog may change the language and font while it runs, so both are kept here and
            // put back, with the translation, on Cancel.
            string langFile = Startup.LangFile;
            sbyte fontSize = Startup.FontSize;
            using (CSlide.FormLang dialog = new CSlide.FormLang(true))
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    Startup.LangFile = langFile;
                    Startup.FontSize = fontSize;
                    PELRIMEX.Trans.Init(langFile, false);
                    return;
                }
            }
            // Only on OK are the new font and texts applied to this window and the viewer.
            base.Font = Startup.GetUiFont();
            viewer.RefreshMenuLayout();
            viewer.ApplyIcons();
        });
    }

    /// <summary>
    /// True only when every selected extension is registered; an empty selection counts as false,
    /// so the box starts unchecked.
    /// </summary>
    private static bool IsRegistered()
    {
        System.Collections.Generic.List<string> extensions = Startup.GetSelectedExtensions();
        foreach (string extension in extensions)
        {
            if (!FileAssociationRegistry.IsRegistered(extension, false))
            {
                return false;
            }
        }
        return extensions.Count > 0;
    }

    /// <summary>
    /// The frame takes BorderColor and the pages BackColor, as in the constructor and AddPage.
    /// </summary>
    private void ApplyColors()
    {
        base.BackColor = Startup.BorderColor;
        base.ForeColor = Startup.TextColor;
        foreach (TabPage tabPage in tabs.TabPages)
        {
            tabPage.BackColor = Startup.BackColor;
        }
        viewer.ApplyTheme(true);
    }

    /// <summary>
    /// Makes a new page the target of the following Add calls through the page field. Controls
    /// stack top to bottom and scroll rather than wrap.
    /// </summary>
    private void AddPage(string text)
    {
        TabPage tabPage = new TabPage(text);
        tabPage.BackColor = Startup.BackColor;
        page = new FlowLayoutPanel();
        page.Dock = DockStyle.Fill;
        page.FlowDirection = FlowDirection.TopDown;
        page.WrapContents = false;
        page.AutoScroll = true;
        page.Padding = new Padding(8);
        tabPage.Controls.Add(page);
        tabs.TabPages.Add(tabPage);
    }

    private void AddCheck(string name, string text, bool value, Action<bool> apply)
    {
        CheckBox checkBox = new CheckBox();
        checkBox.Name = name;
        checkBox.Text = text;
        checkBox.AutoSize = true;
        checkBox.Checked = value;
        // The handler is attached after the initial value is set, so building the page never
        // applies a setting.
        checkBox.CheckedChanged += delegate { apply(checkBox.Checked); };
        page.Controls.Add(checkBox);
    }

    private void AddChoice(string name, string text, string[] items, int index, Action<int> apply)
    {
        AddLabel(text);
        ComboBox comboBox = new ComboBox();
        comboBox.Name = name;
        comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        comboBox.Width = 200;
        comboBox.Items.AddRange(items);
        // The index must lie within the items, or setting it throws.
        comboBox.SelectedIndex = index;
        comboBox.SelectedIndexChanged += delegate { apply(comboBox.SelectedIndex); };
        page.Controls.Add(comboBox);
    }

    private void AddNumber(string name, string text, int value, int minimum, int maximum, Action<int> apply)
    {
        AddLabel(text);
        NumericUpDown numericUpDown = new NumericUpDown();
        numericUpDown.Name = name;
        numericUpDown.Minimum = minimum;
        numericUpDown.Maximum = maximum;
        // NumericUpDown throws on a value outside its range, so it is clamped: a stored 10 shows
        // as 20 but stays stored until the user changes it.
        numericUpDown.Value = Math.Max(minimum, Math.Min(maximum, value));
        numericUpDown.ValueChanged += delegate { apply((int)numericUpDown.Value); };
        page.Controls.Add(numericUpDown);
    }

    private void AddColor(string name, string text, Action<Color> apply)
    {
        AddButton(name, text, delegate
        {
            if (colorDialog.ShowDialog(this) == DialogResult.OK)
            {
                apply(colorDialog.Color);
                ApplyColors();
            }
        });
    }

    private void AddButton(string name, string text, EventHandler click)
    {
        Button button = new Button();
        button.Name = name;
        button.Text = text;
        button.AutoSize = true;
        // Buttons keep system colors instead of the themed ones the form passes on.
        button.ForeColor = Color.Black;
        button.BackColor = SystemColors.Control;
        button.Click += click;
        page.Controls.Add(button);
    }

    private void AddLabel(string text)
    {
        Label label = new Label();
        label.Text = text;
        label.AutoSize = true;
        page.Controls.Add(label);
    }

    /// <summary>
    /// KeyPreview lets the form see F2 before the focused control, so F2 hides the window from any
    /// page.
    /// </summary>
    private void InitializeComponent()
    {
        tabs = new TabControl();
        okButton = new Button();
        trashDialog = new FolderBrowserDialog();
        colorDialog = new ColorDialog();
        SuspendLayout();
        tabs.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
        tabs.Location = new Point(10, 10);
        tabs.Name = "tabs";
        tabs.Size = new Size(464, 400);
        okButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
        okButton.AutoSize = true;
        okButton.Location = new Point(351, 420);
        okButton.Name = "btnOK";
        okButton.Padding = new Padding(20, 1, 20, 2);
        okButton.Size = new Size(121, 26);
        okButton.Text = "OK";
        okButton.ForeColor = Color.Black;
        okButton.BackColor = SystemColors.Control;
        okButton.UseVisualStyleBackColor = true;
        okButton.Click += delegate { HideInfo(); };
        trashDialog.ShowNewFolderButton = true;
        colorDialog.FullOpen = true;
        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(484, 456);
        base.Controls.Add(okButton);
        base.Controls.Add(tabs);
        MaximizeBox = false;
        MinimumSize = new Size(400, 350);
        base.Name = "InfoWindow";
        StartPosition = FormStartPosition.CenterScreen;
        VisibleChanged += new EventHandler(OnVisibleChanged);
        KeyPreview = true;
        KeyDown += delegate(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                HideInfo();
            }
        };
        ResumeLayout(false);
        PerformLayout();
    }
}
