/*
 * A Windows Forms editor that pairs the rows of a source language file with their translations and
 * writes them back in the binary lang format (format 3) described below. Dropping a file on the
 * form or its grid or text boxes opens a FormDrag window that is handed this form. The public
 * ReadLang parses a dropped file into the Lang list and the grid, either as source rows or as
 * translations matched by ID. Selecting one row loads it into tboxFrom and tboxTo. Typing in
 * tboxTo writes back to Lang and to the grid cell, and SaveLang serialises Lang. Lang, LangSize
 * and the grid rows must stay index-aligned, and the static RowData counters number new sections
 * and texts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using PELRIMEX.IO;
using Translate.Properties;

namespace Translate
{
    /// <summary>
    /// Source language to target translation.
    /// </summary>
    public partial class FormLang : Form
    {
        /* About the lang files (format 3)

           Byte     = format, 3
           Int32    = codepage
           Byte     = length - 1 of culture
           Bytes    = culture
           Byte     = length - 1 of culture name
           Bytes    = culture name
           Byte     = length - 1 of author
           Bytes    = author
           UInt16   = last section id
           Byte     = text id size: 0 byte, 1 UInt16, 2 Int32
           Byte|UInt16|Int32 = last text id

           For each section:
           Byte|UInt16 = section id (UInt16 if last section id > 255)
           Byte     = length - 1 of section title
           Bytes    = section title
           Byte     = number of texts
           For each text:
           Byte|UInt16|Int32 = text id
           Byte     = length of text, or 0 followed by UInt16 = length - 1
           Bytes    = text */

        /// <summary>
        /// Use OrdinalIgnoreCase.
        /// </summary>
        private const StringComparison Case = StringComparison.OrdinalIgnoreCase;

        /// <summary>
        /// Command line arguments.
        /// </summary>
        private static readonly string[] Args = Environment.GetCommandLineArgs();

        /// <summary>
        /// Background color of an empty ToText cell.
        /// </summary>
        private static readonly Color Green = Color.Honeydew;

        /// <summary>
        /// Background color of a ToText cell over max length.
        /// </summary>
        private static readonly Color Pink = Color.Pink;

        /// <summary>
        /// New line.
        /// </summary>
        private static readonly string NL = Environment.NewLine;

        /// <summary>
        /// Two new lines.
        /// </summary>
        private static readonly string NLL = NL + NL;

        /// <summary>
        /// Encoding used.
        /// </summary>
        private Encoding LastEnc = Encoding.Default;

        /// <summary>
        /// Membervariable to check for modified data.
        /// </summary>
        private bool _Edited;

        /// <summary>
        /// Remote controller event switch.
        /// </summary>
        private bool CanPress = true;

        /// <summary>
        /// Flag to indicate the loaded file has the lang extension.
        /// </summary>
        private bool IsLang = true;

        /// <summary>
        /// Flag to indicate dev mode from arg[1].
        /// </summary>
        private readonly bool DevMode = Args.Length > 1 &&
                                        Args[1].Equals("DevMode", Case);

        /// <summary>
        /// Flag to indicate PelriMex reset mode from arg[1].
        /// </summary>
        private readonly bool PelriMexResetMode = Args.Length > 1 &&
                                             Args[1].Equals("PelriMexResetMode", Case);

        /// <summary>
        /// DataGridViewCellStyle for FromText cells.
        /// </summary>
        private readonly DataGridViewCellStyle FromStyle;

        /// <summary>
        /// DataGridViewCellStyle for bold FromText cells.
        /// </summary>
        private readonly DataGridViewCellStyle FromBoldStyle;

        /// <summary>
        /// DataGridViewCellStyle for ToText cells.
        /// </summary>
        private readonly DataGridViewCellStyle ToStyle;

        /// <summary>
        /// DataGridViewCellStyle for bold ToText cells.
        /// </summary>
        private readonly DataGridViewCellStyle ToBoldStyle;

        /// <summary>
        /// DataGridViewCellStyle for green ToText cells.
        /// </summary>
        private readonly DataGridViewCellStyle ToGreenStyle;

        /// <summary>
        /// DataGridViewCellStyle for pink ToText cells.
        /// </summary>
        private readonly DataGridViewCellStyle ToPinkStyle;

        /// <summary>
        /// DataGridViewCellStyle for bold green ToText cells.
        /// </summary>
        private readonly DataGridViewCellStyle ToBoldGreenStyle;

        /// <summary>
        /// DataGridViewCellStyle for bold pink ToText cells.
        /// </summary>
        private readonly DataGridViewCellStyle ToBoldPinkStyle;

        /// <summary>
        /// Color to use for background color of a selected empty ToText cell.
        /// </summary>
        private readonly Color GreenSelection = Color.FromArgb(Green.R - 30, Green.G - 20, Green.B - 30);

        /// <summary>
        /// Color to use for background color of a selected ToText cell over max length.
        /// </summary>
        private readonly Color PinkSelection = Color.FromArgb(Pink.R - 30, Pink.G - 20, Pink.B - 30);

        /// <summary>
        /// Number of rows.
        /// </summary>
        private int LangSize;

        /// <summary>
        /// Contains the Section titles and the translated sentences.
        /// </summary>
        private List<RowData> Lang = new List<RowData>();

        /// <summary>
        /// Contains the data (from- and to-) of the removed sections and sentenses to replace those with matching id.
        /// </summary>
        private List<RowData> Debris = new List<RowData>();

        /// <summary>
        /// The default directory to save the lang file.
        /// </summary>
        private string SaveDir = Application.StartupPath;

        /// <summary>
        /// SelectedText from Right Clicking the grid.
        /// </summary>
        private string SelectedText = string.Empty;

        /// <summary>
        /// Last saved file.
        /// </summary>
        private string LastFile = string.Empty;

        /// <summary>
        /// Membervariable for data change.
        /// </summary>
        private bool Edited
        {
            // Reports pending changes only while the grid has rows. An empty document therefore
            // never triggers the unsaved-data prompt in DataSaved, even after a header field was
            // touched.
            get { return _Edited && LangSize > 0; }
            set
            {
                // The stored flag keeps its value even while LangSize is zero, so it becomes
                // visible through the getter as soon as rows appear.
                _Edited = value;
                // The save button's darker back color is the only visual cue of pending edits. It
                // uses the same LangSize test as the getter, so setting true on an empty grid
                // leaves the button gray.
                btnSave.BackColor = _Edited && LangSize > 0 ? Color.DimGray : Color.Gray;
            }
        }

        /// <summary>
        /// Initialize components.
        /// </summary>
        public FormLang()
        {
            // InitializeComponent must run first because every following line reads
            // designer-created controls.
            InitializeComponent();
            // SetCulture fills the header boxes while none of them has focus, so CheckInput
            // ignores these changes and the form starts unedited.
            SetCulture();
            Icon = Resources.lang64;
            // Both font dialogs and the form start from the system message box font. SetFonts
            // later copies the dialog fonts into the cell styles, so the dialogs hold the fonts
            // the grid uses.
            diaFrom.Font = diaTo.Font = Font = SystemFonts.MessageBoxFont;
            // All eight styles are cloned from the grid's default cell style, so they share
            // alignment and colors. Only the green and pink variants override the background and
            // selection colors. The bold and plain styles differ only by the fonts SetFonts gives
            // them.
            FromStyle = new DataGridViewCellStyle(gridLang.DefaultCellStyle);
            FromBoldStyle = new DataGridViewCellStyle(gridLang.DefaultCellStyle);
            ToStyle = new DataGridViewCellStyle(gridLang.DefaultCellStyle);
            ToBoldStyle = new DataGridViewCellStyle(gridLang.DefaultCellStyle);
            // Green marks a translation cell that is still empty. GreenSelection is Green darkened
            // by 30, 20 and 30 on red, green and blue, so a selected empty row stays
            // distinguishable.
            ToGreenStyle = new DataGridViewCellStyle(gridLang.DefaultCellStyle) { BackColor = Green, SelectionBackColor = GreenSelection };
            ToPinkStyle = new DataGridViewCellStyle(gridLang.DefaultCellStyle) { BackColor = Pink, SelectionBackColor = PinkSelection };
            ToBoldGreenStyle = new DataGridViewCellStyle(gridLang.DefaultCellStyle) { BackColor = Green, SelectionBackColor = GreenSelection };
            ToBoldPinkStyle = new DataGridViewCellStyle(gridLang.DefaultCellStyle) { BackColor = Pink, SelectionBackColor = PinkSelection };
            // Must follow the style creation, because SetFonts writes into these readonly style
            // objects.
            SetFonts();
            // Starts the encoding box at the system default, the same value LastEnc starts with,
            // so the first checkEnc_Click compares like with like.
            cboxEnc.Init(Encoding.Default);
            // Lists the native name of every culture. The box is sorted, so the chosen item is
            // matched back to its culture by name in cboxCulture_SelectionChangeCommitted rather
            // than by index.
            foreach (CultureInfo ci in CultureInfo.GetCultures(CultureTypes.AllCultures))
            {
                cboxCulture.Items.Add(ci.NativeName);
            }
            // The grid's context menu (add, move, remove, ID tools) is attached only in the two
            // command-line modes. In normal mode rows can be translated but not restructured.
            if (DevMode || PelriMexResetMode)
            {
                gridLang.ContextMenuStrip = menuGrid;
                // Multi-row selection exists only in dev mode, so blocks can be moved or removed.
                // SelectedRowIndex returns -1 whenever more than one row is selected, so the text
                // boxes go blank and read-only during such a selection.
                if (DevMode) { gridLang.MultiSelect = true; }
                if (PelriMexResetMode) { btnResetPelriMex.Enabled = true; }
            }
        }

        private void FormLang_Shown(object sender, EventArgs e)
        {
            // A dev-mode session opens with one section title followed by one text row, ready for
            // typing a new data file. The section comes first because SaveLang refuses data whose
            // first row is not a section.
            if (DevMode)
            {
                AddSectionTitle();
                AddText();
            }
        }

        /// <summary>
        /// Remote controller, on dev mode, with modifier ctrl key moves rows.
        /// </summary>
        private void FormLang_KeyDown(object sender, KeyEventArgs e)
        {
            // Only plain Ctrl or plain Alt combinations are handled. Ctrl+Shift and similar
            // combinations have a different Modifiers value and fall through untouched.
            switch (e.Modifiers)
            {

                case Keys.Control:
                    // Outside dev mode Ctrl combinations are left to the focused control.
                    if (!DevMode) { break; }
                    e.Handled = true;
                    switch (e.KeyCode)
                    {

                        case Keys.Up:
                            MoveRowsUp();
                            break;

                        case Keys.Down:
                            MoveRowsDown();
                            break;

                        // Keys.Add is the numeric keypad plus key; it inserts a text row after the
                        // selection.
                        case Keys.Add:
                            AddText();
                            break;

                        case Keys.S:
                            // CanPress acts as a latch that FormLang_KeyUp releases. Holding
                            // Ctrl+S with key repeat therefore performs one save instead of one
                            // save per repeated KeyDown.
                            if (CanPress)
                            {
                                CanPress = false;
                                btnSave.PerformClick();
                            }
                            // Keeps the S from reaching the focused text box as a typed character.
                            e.SuppressKeyPress = true;
                            break;
                    }
                    break;

                case Keys.Alt:
                    e.Handled = true;
                    switch (e.KeyCode)
                    {

                        // Alt+Up and Alt+Down move a single current row. With several rows
                        // selected SelectedRowIndex is -1, so both keys then do nothing.
                        case Keys.Up:
                            int ri = SelectedRowIndex;
                            if (ri > 0)
                            {
                                // Setting CurrentCell selects the whole row because the grid uses
                                // FullRowSelect. It also raises SelectionChanged, which loads that
                                // row into the text boxes.
                                gridLang.CurrentCell = gridLang.Rows[ri - 1].Cells[0];
                            }
                            break;

                        case Keys.Down:
                            ri = SelectedRowIndex;
                            // The upper bound keeps ri + 1 inside the grid. For example, with 5
                            // rows the last index is 4, and Alt+Down on row 4 stays put.
                            if (ri > -1 && ri < LangSize - 1)
                            {
                                gridLang.CurrentCell = gridLang.Rows[ri + 1].Cells[0];
                            }
                            break;
                    }
                    break;
            }

        }

        /// <summary>
        /// Remote controller.
        /// </summary>
        private void FormLang_KeyUp(object sender, KeyEventArgs e)
        {
            // Releases the Ctrl+S latch on any key release, so the next press can save again.
            CanPress = true;
        }

        /// <summary>
        /// Stops closing on unsaved data.
        /// </summary>
        private void FormLang_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is cancelled by default. It is allowed only when DataSaved reports no
            // pending edits or the user confirms the loss with OK.
            e.Cancel = true;
            if (DataSaved("Unsaved data. Closing the window will erase it"))
            {
                e.Cancel = false;
            }
        }

        /// <summary>
        /// Set the drop-down height.
        /// </summary>
        private void cboxCulture_DropDown(object sender, EventArgs e)
        {
            // The drop-down is sized to the grid's current height each time it opens, because the
            // grid grows and shrinks with splitMain and the window.
            cboxCulture.DropDownHeight = gridLang.Height;
        }

        /// <summary>
        /// Applies the ci.Name following ci.NativeName.
        /// </summary>
        private void cboxCulture_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // SelectionChangeCommitted fires for user choices. The index test skips the case where
            // nothing is chosen, but focus still returns to the grid.
            if (cboxCulture.SelectedIndex > -1)
            {
                // Cultures are searched again by native name, and the first match wins. When
                // several cultures share a native name, tboxCultureName receives the Name of the
                // first one enumerated.
                foreach (CultureInfo ci in CultureInfo.GetCultures(CultureTypes.AllCultures))
                {
                    if (ci.NativeName.Equals(cboxCulture.SelectedItem))
                    {
                        tboxCulture.Text = ci.NativeName;
                        tboxCultureName.Text = ci.Name;
                        // The two text boxes are not focused while being filled here, so
                        // CheckInput ignores the change and Edited has to be set explicitly.
                        Edited = true;
                        break;
                    }
                }
            }
            gridLang.Focus();
        }

        /// <summary>
        /// Check empty.
        /// </summary>
        private void tboxCulture_TextChanged(object sender, EventArgs e)
        {
            // CheckInput acts only on a focused box, so programmatic fills from SetCulture and
            // ReadLang never mark the document edited or disable saving.
            CheckInput(tboxCulture);
        }

        /// <summary>
        /// Check empty.
        /// </summary>
        private void tboxCultureName_TextChanged(object sender, EventArgs e)
        {
            CheckInput(tboxCultureName);
        }

        /// <summary>
        /// Check default.
        /// </summary>
        private void checkEnc_Click(object sender, EventArgs e)
        {
            // The assignment both enables or disables cboxEnc and decides the branch. Unchecked
            // restores the encoding parked in LastEnc. Checked parks the current choice in LastEnc
            // and shows the system default. For example, with default 1252 and 65001 selected,
            // checking sets Edited, stores 65001 and shows 1252; unchecking shows 65001 again.
            if (cboxEnc.Enabled = !checkEnc.Checked)
            {
                // Edited is raised only when the code page actually shown will differ from the one
                // shown now.
                if (cboxEnc.SelectedEncoding.CodePage != LastEnc.CodePage)
                {
                    Edited = true;
                }
                cboxEnc.SelectedEncoding = LastEnc;
            }
            else
            {
                if (cboxEnc.SelectedEncoding.CodePage != Encoding.Default.CodePage)
                {
                    Edited = true;
                }
                LastEnc = cboxEnc.SelectedEncoding;
                cboxEnc.SelectedEncoding = Encoding.Default;
            }
        }

        /// <summary>
        /// Set the drop-down height.
        /// </summary>
        private void cboxEnc_DropDown(object sender, EventArgs e)
        {
            cboxEnc.DropDownHeight = gridLang.Height;
        }

        /// <summary>
        /// Check the text length with the new encoding.
        /// </summary>
        private void cboxEnc_EncodingChanged(object sender, PELRIMEX.Com.EncodingChangedEventArgs e)
        {
            // A new encoding can change the byte length of the current translation, so the
            // selected row is recolored. Other rows keep their colors until they are selected, and
            // SaveLang checks every row again at save time.
            Edited = true;
            CheckTextLength(tboxTo.Text.Trim(), SelectedRowIndex);
        }

        /// <summary>
        /// Check empty.
        /// </summary>
        private void tboxFileName_TextChanged(object sender, EventArgs e)
        {
            // The file name also gets a name-validity check. Unlike the other fields it does not
            // set Edited, so renaming alone does not make SaveLang write a file.
            CheckInput(tboxFileName, true);
        }

        /// <summary>
        /// Check empty.
        /// </summary>
        private void tboxAuthor_TextChanged(object sender, EventArgs e)
        {
            CheckInput(tboxAuthor);
        }

        /// <summary>
        /// Write the file.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // SaveLang writes nothing while Edited is false.
            SaveLang();
        }

        /// <summary>
        /// Show the font buttons.
        /// </summary>
        private void btnFont_Click(object sender, EventArgs e)
        {
            // btnFont.Location is relative to flowUp, its parent, so converting through flowUp
            // gives screen coordinates. The menu then opens just below the button.
            Point p = flowUp.PointToScreen(btnFont.Location);
            menuFont.Show(new Point(p.X, p.Y + btnFont.Height));
        }

        /// <summary>
        /// Set a new font.
        /// </summary>
        private void btnFromFont_Click(object sender, EventArgs e)
        {
            // Only OK applies a font. SetFonts rewrites both the source and translation styles
            // from both dialogs, changing the existing style objects in place rather than creating
            // new ones. The column then takes FromStyle as its default.
            if (diaFrom.ShowDialog() == DialogResult.OK)
            {
                SetFonts();
                gridLang.Columns[0].DefaultCellStyle = FromStyle;
                tboxFrom.Font = diaFrom.Font;
            }
        }

        /// <summary>
        /// Set a new font.
        /// </summary>
        private void btnToFont_Click(object sender, EventArgs e)
        {
            // Same as btnFromFont_Click but for the translation column and tboxTo, reading diaTo.
            if (diaTo.ShowDialog() == DialogResult.OK)
            {
                SetFonts();
                gridLang.Columns[1].DefaultCellStyle = ToStyle;
                tboxTo.Font = diaTo.Font;
            }
        }

        /// <summary>
        /// Show the texts of the selected row and check the text length.
        /// </summary>
        private void gridLang_SelectionChanged(object sender, EventArgs e)
        {
            // -1 unless exactly one row is selected.
            int ri = SelectedRowIndex;
            // The handler is detached so that loading the row into tboxTo is not taken for typing
            // that writes back and sets Edited. It is reattached on the last line.
            tboxTo.TextChanged -= tboxTo_TextChanged;
            if (ri > -1)
            {
                tboxFrom.Text = Lang[ri].From;
                // SelectedText keeps the stored translation, so tboxTo_TextChanged can fall back
                // to it when the box is emptied.
                tboxTo.Text = SelectedText = Lang[ri].To;
                tboxTo.ReadOnly = false;
                tboxTo.BackColor = Color.White;
                tboxTo.Focus();
                // Places the caret at the end of the loaded text, ready for appending.
                tboxTo.Select(tboxTo.Text.Length, 0);
            }
            else
            {
                // With no row, or several rows selected, both boxes are emptied and tboxTo is
                // locked, so typing cannot reach any row.
                tboxFrom.Clear();
                tboxTo.Clear();
                tboxTo.ReadOnly = true;
                tboxTo.BackColor = Color.WhiteSmoke;
            }
            // For ri == -1 CheckTextLength changes nothing. Otherwise it recolors the row's
            // translation cell and tboxTo by the trimmed length.
            CheckTextLength(tboxTo.Text.Trim(), ri);
            tboxTo.TextChanged += tboxTo_TextChanged;
        }

        /// <summary>
        /// Removes selection from the grid when clicking left and outside of cells.
        /// </summary>
        private void gridLang_MouseDown(object sender, MouseEventArgs e)
        {
            // The hit test is taken before the button check because both branches need it.
            DataGridView.HitTestInfo hti = gridLang.HitTest(e.X, e.Y);
            if (e.Button == MouseButtons.Left)
            {
                // A left click on empty grid space clears the selection, which through
                // SelectionChanged empties and locks the text boxes.
                if (hti.Type == DataGridViewHitTestType.None)
                {
                    gridLang.ClearSelection();
                }
            }
            else
            {
                // A right click on an unselected row makes it the only selection, so the context
                // menu acts on it. A right click on an already selected row keeps a multi-row
                // block intact for moving. A right click outside any cell clears the selection.
                if (hti.Type == DataGridViewHitTestType.Cell)
                {
                    if (!gridLang.Rows[hti.RowIndex].Selected)
                    {
                        gridLang.ClearSelection();
                        gridLang.Rows[hti.RowIndex].Selected = true;
                    }
                }
                else
                {
                    gridLang.ClearSelection();
                }
            }
        }

        /// <summary>
        /// Store data to list and grid and check maximum.
        /// </summary>
        private void tboxTo_TextChanged(object sender, EventArgs e)
        {
            int sri = SelectedRowIndex;
            // Only typing into the focused box counts. Changes made while another control has
            // focus, or while no single row is selected, are ignored.
            if (tboxTo.Focused && sri > -1)
            {
                string text = tboxTo.Text.Trim();
                if (text.Length == 0)
                {
                    // In dev mode, or when the document has no source text (the first row's From
                    // is empty), an emptied box keeps the previous stored text. For example,
                    // deleting all of "Save" leaves "Save" in Lang and the grid while the box
                    // shows nothing.
                    if (DevMode || Lang[0].From.Length == 0)
                    {
                        text = SelectedText;
                    }
                }
                // The trimmed text is stored in Lang and checked against the length limits. The
                // grid cell gets a one-line form of it.
                Lang[sri].To = text;
                // Double line breaks collapse first, then each line break becomes " | ". For
                // example "A\r\n\r\nB\r\nC" shows as "A | B | C".
                gridLang.Rows[sri].Cells[1].Value = text.Replace(NLL, NL).Replace(NL, " | ");
                Edited = true;
                CheckTextLength(text, sri);
            }
        }

        /// <summary>
        /// Add an record to the grid and lists.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            AddText();
        }

        /// <summary>
        /// Add a section (main title) to the grid and lists.
        /// </summary>
        private void btnAddSection_Click(object sender, EventArgs e)
        {
            AddSectionTitle();
        }

        /// <summary>
        /// Move selected records up.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            MoveRowsUp();
        }

        /// <summary>
        /// Move selected records down.
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e)
        {
            MoveRowsDown();
        }

        /// <summary>
        /// Copy the selected text ID.
        /// </summary>
        private void btnCopyID_Click(object sender, EventArgs e)
        {
            int sri = SelectedRowIndex;
            if (sri > -1)
            {
                // The menu disables this item for section titles, so only text IDs reach the
                // clipboard.
                Clipboard.SetText(Lang[sri].ID.ToString());
            }
        }

        /// <summary>
        /// Find duplicate texts.
        /// </summary>
        private void btnFindDuplicates_Click(object sender, EventArgs e)
        {
            FindDuplicateTexts();
        }

        /// <summary>
        /// Reset PelriMex.
        /// </summary>
        private void btnResetPelriMex_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Reset PelriMex ?", Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
            {
                // Both counters restart at -1, so the pre-increments give the first section ID 0
                // and the first text ID 0. Sections and texts are numbered separately, in grid
                // order. Rows S,T,T,S,T get 0,0,1,1,2, leaving SectionID 1 and TextID 2.
                RowData.TextID = RowData.SectionID = -1;
                for (int i = 0; i < LangSize; i++)
                {
                    if (Lang[i].IsSectionTitle)
                    {
                        RowData.LastSectionID = ++RowData.SectionID;
                        Lang[i].ID = RowData.SectionID;
                    }
                    else
                    {
                        RowData.LastTextID = ++RowData.TextID;
                        Lang[i].ID = RowData.TextID;
                    }
                }
                // AddTranslation matches translation files to rows by these IDs, so after
                // renumbering the same file's texts land on the rows that now carry those numbers.
                Edited = true;
            }
        }

        /// <summary>
        /// Remove the selected records.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            RemoveRows();
        }

        /// <summary>
        /// ContextMenu on Opening.
        /// </summary>
        private void menuGrid_Opening(object sender, CancelEventArgs e)
        {
            // Counts the selected rows once; every enable state below is derived from this count.
            int selection = gridLang.Rows.GetRowCount(DataGridViewElementStates.Selected);

            // Moving needs a selection that is not the whole document. Selecting every row
            // disables both move items.
            btnUp.Enabled = btnDown.Enabled = selection > 0 && selection < LangSize;
            // Remove is offered only for exactly one selected row.
            btnRemove.Enabled = selection == 1;
            btnFindDuplicates.Enabled = LangSize > 0;
            // The assignment doubles as the test. The ID item and its separator are shown only for
            // a single selected row.
            if (btnCopyID.Visible = sep4.Visible = selection == 1)
            {
                int ri = gridLang.Rows.GetFirstRow(DataGridViewElementStates.Selected);
                // Section titles still show their ID in the item text, but copying is disabled for
                // them.
                btnCopyID.Enabled = !Lang[ri].IsSectionTitle;
                btnCopyID.Text = (Lang[ri].IsSectionTitle ? "Selected section ID is " : "Copy selected text ID ") +
                                 Lang[ri].ID;
            }
        }

        /// <summary>
        /// Add
        /// </summary>
        private void AddText()
        {
            // SelectionChanged is detached while Lang, the grid and LangSize are temporarily out
            // of step. It runs once at the end when all three agree again.
            gridLang.SelectionChanged -= gridLang_SelectionChanged;
            // Inserts after the last selected row. With no selection GetLastRow gives -1, so sri
            // is 0 and the row is appended. With the final row selected, sri equals LangSize and
            // the row is also appended. For example, with 10 rows and row 3 selected, the new row
            // goes to index 4.
            int sri = gridLang.Rows.GetLastRow(DataGridViewElementStates.Selected) + 1;
            if (sri > 0 && sri < LangSize)
            {
                // The pre-increment of the shared static counter gives the new row the next text
                // ID.
                Lang.Insert(sri, new RowData { ID = ++RowData.TextID });
                gridLang.Rows.Insert(sri);
                gridLang.CurrentCell = gridLang.Rows[sri].Cells[0];
            }
            else
            {
                Lang.Add(new RowData { ID = ++RowData.TextID });
                gridLang.Rows.Add();
                // Rows[LangSize] is the row just appended, because LangSize has not been
                // incremented yet.
                gridLang.CurrentCell = gridLang.Rows[LangSize].Cells[0];
            }
            // LastTextID records the newest ID, so RemoveRows can step the counter back when
            // exactly that row is removed.
            RowData.LastTextID = RowData.TextID;
            // Incremented only after both lists have grown, and before the selection handler reads
            // it.
            LangSize++;
            gridLang.SelectionChanged += gridLang_SelectionChanged;
            // Called directly with null arguments to load the new row into the text boxes, which
            // the handler does without reading its arguments.
            gridLang_SelectionChanged(null, null);
        }

        /// <summary>
        /// Add
        /// </summary>
        private void AddSectionTitle()
        {
            // Mirrors AddText but draws from the section counter, stores the placeholder title in
            // To and applies the bold styles to both cells.
            gridLang.SelectionChanged -= gridLang_SelectionChanged;
            int sri = gridLang.Rows.GetLastRow(DataGridViewElementStates.Selected) + 1;
            if (sri > 0 && sri < LangSize)
            {
                // Section titles are created with an empty source and a placeholder translation.
                // When saving, SaveLang writes To and falls back to From only when To is empty.
                Lang.Insert(sri, new RowData { IsSectionTitle = true, ID = ++RowData.SectionID, To = "Section title" });
                gridLang.Rows.Insert(sri, string.Empty, "Section title");
                gridLang.Rows[sri].Cells[0].Style = FromBoldStyle;
                gridLang.Rows[sri].Cells[1].Style = ToBoldStyle;
                gridLang.CurrentCell = gridLang.Rows[sri].Cells[0];
            }
            else
            {
                Lang.Add(new RowData { IsSectionTitle = true, ID = ++RowData.SectionID, To = "Section title" });
                gridLang.Rows.Add(string.Empty, "Section title");
                gridLang.Rows[LangSize].Cells[0].Style = FromBoldStyle;
                gridLang.Rows[LangSize].Cells[1].Style = ToBoldStyle;
                gridLang.CurrentCell = gridLang.Rows[LangSize].Cells[0];
            }
            RowData.LastSectionID = RowData.SectionID;
            LangSize++;
            gridLang.SelectionChanged += gridLang_SelectionChanged;
            gridLang_SelectionChanged(null, null);
        }

        /// <summary>
        /// Move the row(s) up.
        /// </summary>
        private void MoveRowsUp()
        {
            // The handler is detached because every move inserts and removes grid rows, which
            // would otherwise reload the text boxes mid-shuffle.
            gridLang.SelectionChanged -= gridLang_SelectionChanged;
            gridLang.SuspendLayout();
            // The indexes come in ascending order. Processing from the top keeps each swap from
            // disturbing rows still waiting to move.
            List<int> sels = SelectedRowIndexes();
            int selSize = sels.Count;
            // Nothing moves when the block already touches row 0, so the relative order of the
            // selected rows is preserved.
            if (selSize > 0 && sels[0] > 0)
            {
                int insert;
                DataGridViewRow dgr;
                RowData rowData;
                for (int i = 0; i < selSize; i++)
                {
                    dgr = gridLang.Rows[sels[i]];
                    // Rows A,B,C,D with C and D selected become A,C,D,B. A copy of C is inserted
                    // at 1, which pushes the original C to 3, where it is removed. D then moves
                    // from 3 to 2 the same way. Lang gets the matching swaps.
                    gridLang.Rows.Insert(insert = sels[i] - 1, dgr.Cells[0].Value, dgr.Cells[1].Value);
                    gridLang.Rows[insert].Cells[0].Style = dgr.Cells[0].Style;
                    gridLang.Rows[insert].Cells[1].Style = dgr.Cells[1].Style;
                    // The copy takes over the selection flag, so the block stays selected after
                    // the move.
                    gridLang.Rows[insert].Selected = dgr.Selected;
                    gridLang.Rows.RemoveAt(sels[i] + 1);
                    rowData = Lang[insert];
                    Lang[insert] = Lang[sels[i]];
                    Lang[sels[i]] = rowData;
                }
                Edited = true;
            }
            gridLang.ResumeLayout();
            gridLang.SelectionChanged += gridLang_SelectionChanged;
            // Scrolls so the first selected row is the top visible one.
            if (selSize > 0) gridLang.FirstDisplayedScrollingRowIndex = gridLang.Rows.GetFirstRow(DataGridViewElementStates.Selected);
        }

        /// <summary>
        /// Move the row(s) down.
        /// </summary>
        private void MoveRowsDown()
        {
            gridLang.SelectionChanged -= gridLang_SelectionChanged;
            gridLang.SuspendLayout();
            List<int> sels = SelectedRowIndexes();
            int selSize = sels.Count;
            // Nothing moves when the block already ends at the last row.
            if (selSize > 0 && sels[selSize - 1] < LangSize - 1)
            {
                int insert;
                DataGridViewRow dgr;
                RowData rowData;
                // Iterates from the bottom so each row moves into the space below it before the
                // row above it follows.
                for (int i = selSize - 1; i > -1; i--)
                {
                    dgr = gridLang.Rows[sels[i]];
                    // The copy must go two places down, because the original still occupies its
                    // own slot. When that slot is past the end, the copy is appended instead. For
                    // example, with rows A,B,C,D and C selected, the copy is appended after D and
                    // C is removed, leaving A,B,D,C.
                    if ((insert = sels[i] + 2) > LangSize - 1)
                    {
                        gridLang.Rows.Add(dgr.Cells[0].Value, dgr.Cells[1].Value);
                        insert = LangSize;
                    }
                    else
                    {
                        gridLang.Rows.Insert(insert, dgr.Cells[0].Value, dgr.Cells[1].Value);
                    }
                    gridLang.Rows[insert].Cells[0].Style = dgr.Cells[0].Style;
                    gridLang.Rows[insert].Cells[1].Style = dgr.Cells[1].Style;
                    gridLang.Rows[insert].Selected = dgr.Selected;
                    // The original is still at its old index because its copy was placed below it.
                    gridLang.Rows.RemoveAt(sels[i]);
                    rowData = Lang[sels[i] + 1];
                    Lang[sels[i] + 1] = Lang[sels[i]];
                    Lang[sels[i]] = rowData;
                }
                Edited = true;
            }
            gridLang.ResumeLayout();
            gridLang.SelectionChanged += gridLang_SelectionChanged;
            // Scrolls so the last selected row is the top visible one.
            if (selSize > 0) gridLang.FirstDisplayedScrollingRowIndex = gridLang.Rows.GetLastRow(DataGridViewElementStates.Selected);
        }

        /// <summary>
        /// Remove selected row(s).
        /// </summary>
        private void RemoveRows()
        {
            gridLang.SelectionChanged -= gridLang_SelectionChanged;
            gridLang.SuspendLayout();
            List<int> sels = SelectedRowIndexes();
            int index;
            int rows = sels.Count;
            for (int i = 0; i < rows; i++)
            {
                // Each removal shifts later rows up by one, so the i-th selected index is reduced
                // by i. For example, selection {2,5} removes index 2 and then index 4.
                index = sels[i] - i;
                gridLang.Rows.RemoveAt(index);
                if (Lang[index].IsSectionTitle)
                {
                    // The counter steps back only when the removed row holds the newest ID, so the
                    // next added row reuses that number. Removing any other row leaves a gap in
                    // the numbering.
                    if (Lang[index].ID == RowData.LastSectionID)
                    {
                        RowData.SectionID--;
                    }
                }
                else
                {
                    if (Lang[index].ID == RowData.LastTextID)
                    {
                        RowData.TextID--;
                    }
                }
                Lang.RemoveAt(index);
                LangSize--;
            }
            Edited = true;
            gridLang.ResumeLayout();
            gridLang.SelectionChanged += gridLang_SelectionChanged;
            // Reloads the text boxes for whatever selection remains after the removals.
            gridLang_SelectionChanged(null, null);
        }

        /// <summary>
        /// Returns true for one selected row.
        /// </summary>
        private bool OneRowSelected
        {
            get
            {
                // Counts selected rows through the grid, which in multi-select dev mode may be any
                // number.
                return gridLang.Rows.GetRowCount(DataGridViewElementStates.Selected) == 1;
            }
        }

        /// <summary>
        /// Returns FirstRow from selection or -1.
        /// </summary>
        private int SelectedRowIndex
        {
            get
            {
                if (OneRowSelected)
                {
                    return gridLang.Rows.GetFirstRow(DataGridViewElementStates.Selected);
                }
                return -1;
            }
        }

        /// <summary>
        /// Return a list of selected indexes.
        /// </summary>
        private List<int> SelectedRowIndexes()
        {
            // Scans rows 0 to LangSize - 1 in order. MoveRowsUp, MoveRowsDown and RemoveRows rely
            // on the result being ascending.
            List<int> indexes = new List<int>();
            for (int i = 0; i < LangSize; i++)
            {
                if (gridLang.Rows[i].Selected) { indexes.Add(i); }
            }
            return indexes;
        }

        /// <summary>
        /// Set fonts to the DataGridViewStyles.
        /// </summary>
        private void SetFonts()
        {
            this.FromStyle.Font = diaFrom.Font;
            // The bold variants are new Font objects built from the plain fonts. The green and
            // pink styles share the plain or bold translation font.
            this.FromBoldStyle.Font = new Font(FromStyle.Font, FontStyle.Bold);
            this.ToStyle.Font = this.ToGreenStyle.Font = this.ToPinkStyle.Font = diaTo.Font;
            this.ToBoldStyle.Font = this.ToBoldGreenStyle.Font = this.ToBoldPinkStyle.Font = new Font(ToStyle.Font, FontStyle.Bold);
        }

        /// <summary>
        /// Check the input for an empty, too long or invalid text.
        /// </summary>
        private void CheckInput(TextBox tb, bool checkFileName = false)
        {
            // Only a focused box is checked, so values set by code never change Edited or the save
            // button.
            if (tb.Focused)
            {
                string text = tb.Text.Trim();
                // Empty text, text longer than 64 characters that encodes to more than 256 bytes,
                // or an invalid file name is rejected. The 256-byte limit matches the header's
                // length-minus-one byte in SaveLang. Text of 64 or fewer characters skips encoding
                // entirely.
                if ((text.Length == 0) || (text.Length > 64 &&
                                           cboxEnc.SelectedEncoding.GetBytes(text).Length > 256) ||
                                           checkFileName && !Paths.IsNameValid(text))
                {
                    // Invalid input disables saving until this box is corrected.
                    tb.BackColor = Color.MistyRose;
                    btnSave.Enabled = false;
                }
                else
                {
                    // The file name is excluded because it is not part of the written data.
                    if (!checkFileName)
                    {
                        Edited = true;
                    }
                    tb.BackColor = Color.White;
                    btnSave.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Select the second instance of the first duplicate text.
        /// </summary>
        private void FindDuplicateTexts()
        {
            // Compares every non-section row that has a translation against every later
            // non-section row, in order. The first pair found selects its second row and stops.
            // For example, if rows 3 and 9 both read "OK", row 9 is selected.
            for (int fwd = 0; fwd < LangSize; fwd++)
            {
                // Rows with an empty translation are never the first of a pair. A later row can
                // match only a non-empty text, so empty rows never pair up.
                if (!Lang[fwd].IsSectionTitle && Lang[fwd].To.Length > 0)
                {
                    for (int start = fwd + 1; start < LangSize; start++)
                    {
                        if (!Lang[start].IsSectionTitle &&
                            Lang[fwd].To == Lang[start].To)
                        {
                            MessageBox.Show("Duplicate found. Second instance will be selected." +
                                            NLL + "It is ideal not to have duplicates. Find ways to use different texts where possible. Otherwise, best reference the text ID number when acquiring the translation in your applications." +
                                            NLL + "Find the ID for the selected text in the list's right click context menu", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            // Setting CurrentCell selects and scrolls to the duplicate, and
                            // SelectionChanged loads it into the text boxes.
                            gridLang.CurrentCell = gridLang.Rows[start].Cells[0];
                            return;
                        }
                    }
                }
            }
            MessageBox.Show("No duplicate records found in this document." +
                            NL + "Excellent. It is ideal not to have duplicates", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Colors the row by the coded length of the text: 256 bytes for section titles, 65536 for texts.
        /// </summary>
        /// <returns>True if coded length is less than max, else false.</returns>
        private bool CheckTextLength(string text, int rowIndex)
        {
            // With rowIndex -1 nothing is colored and the result is true.
            if (rowIndex > -1)
            {
                // The character count is tested first, so text is encoded only when it might
                // exceed the byte limit.
                int ccLength = text.Length;
                if (ccLength > 0)
                {
                    if (Lang[rowIndex].IsSectionTitle)
                    {
                        // A title passes with fewer than 65 characters or at most 256 encoded
                        // bytes. For example, 100 characters in a one-byte-per-character encoding
                        // make 100 bytes and pass.
                        if (!(ccLength < 65 || cboxEnc.SelectedEncoding.GetBytes(text).Length < 257))
                        {
                            gridLang.Rows[rowIndex].Cells[1].Style = ToBoldPinkStyle;
                            tboxTo.BackColor = Color.MistyRose;
                            return false;
                        }
                        gridLang.Rows[rowIndex].Cells[1].Style = ToBoldStyle;
                    }
                    else
                    {
                        // A text passes with fewer than 16385 characters or at most 65536 encoded
                        // bytes, the largest size SaveLang's UInt16 length-minus-one can store.
                        if (!(ccLength < 16385 || cboxEnc.SelectedEncoding.GetBytes(text).Length < 65537))
                        {
                            gridLang.Rows[rowIndex].Cells[1].Style = ToPinkStyle;
                            tboxTo.BackColor = Color.MistyRose;
                            return false;
                        }
                        gridLang.Rows[rowIndex].Cells[1].Style = ToStyle;
                    }
                }
                else
                {
                    // An empty translation is colored green to mark it as still untranslated.
                    gridLang.Rows[rowIndex].Cells[1].Style =
                        !Lang[rowIndex].IsSectionTitle ? ToGreenStyle : ToBoldGreenStyle;
                }
                // Only rows within the limits reach this line, which clears any earlier MistyRose
                // warning on tboxTo.
                tboxTo.BackColor = Color.White;
            }
            return true;
        }

        /// <summary>
        /// Ask to continue unsaved data, ok returns true, cancel false.
        /// </summary>
        private bool DataSaved(string message)
        {
            // Without pending edits there is no prompt and the result is true. With edits, OK
            // means proceed and discard (true), and Cancel keeps the data (false).
            if (Edited && MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) != DialogResult.OK)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Check the srcid with the pelrimex in the list. Store those with no match in Debris list.
        /// </summary>
        private void AddTranslation(int id, string text, bool isSection = false)
        {
            // Linear search for a row of the same kind with the same ID. Sections and texts are
            // numbered separately, so the kind must match too. The first match receives the text.
            for (int to = 0; to < LangSize; to++)
            {
                if (Lang[to].IsSectionTitle == isSection && Lang[to].ID == id)
                {
                    Lang[to].To = text;
                    return;
                }
            }
            // Unmatched translations are kept without their ID. ReadLang shows them afterwards in
            // a FormDebris window.
            Debris.Add(new RowData { IsSectionTitle = isSection, To = text });
        }

        /// <summary>
        /// Get a list of RowData with To cell containing text starting from index+1 to next section or end, all rows on dev mode.
        /// </summary>
        private List<RowData> GetRowsInSection(int index)
        {
            // In normal mode only rows with a translation are returned, so the written section
            // holds translated texts only. Dev mode returns every row, and SaveLang writes empty
            // ones as "-".
            List<RowData> rd = new List<RowData>();
            for (int start = index + 1; start < LangSize; start++)
            {
                if (Lang[start].IsSectionTitle) { break; }
                if (DevMode)
                {
                    rd.Add(Lang[start]);
                }
                else if (Lang[start].To.Length > 0)
                {
                    rd.Add(Lang[start]);
                }
            }
            return rd;
        }

        /// <summary>
        /// Get number of rows below Lang[index] until next section or end.
        /// </summary>
        private int CountRowsInSection(int index)
        {
            // Counts every row up to the next section, translated or not. With index -1 it counts
            // the rows before the first section.
            int items = 0;
            for (int start = index + 1; start < LangSize; start++)
            {
                if (Lang[start].IsSectionTitle) { break; }
                items++;
            }
            return items;
        }

        /// <summary>
        /// Set the default culture, file name and author texts.
        /// </summary>
        private void SetCulture()
        {
            // Placeholder header values. They are set while no box has focus, so they never mark
            // the document edited.
            tboxCulture.Text = "Culture (Region)";
            tboxCultureName.Text = tboxFileName.Text = "xx-XX";
            tboxAuthor.Text = "by Author";
        }

        /// <summary>
        /// Write
        /// </summary>
        private void SaveLang()
        {
            // The extension is ".dat" in dev mode. In reset mode it keeps the kind of the loaded
            // file, ".lang" or ".dat" by IsLang. Otherwise it is ".lang". For example, the name
            // "fr-FR" in normal mode saves as fr-FR.lang in SaveDir.
            string nsp = SaveDir + Path.DirectorySeparatorChar + tboxFileName.Text.Trim() +
                         (DevMode ? ".dat" : PelriMexResetMode ? IsLang ? ".lang" : ".dat" : ".lang");
            Encoding enc = cboxEnc.SelectedEncoding;
            // Nothing is written while Edited is false, which includes an empty grid.
            if (Edited)
            {
                try
                {
                    // Structural checks run only when writing source data (dev mode, or reset mode
                    // on a non-lang file), because a translation file mirrors an existing
                    // structure.
                    if (DevMode || PelriMexResetMode && !IsLang)
                    {
                        int items = 0;
                        // Texts are stored inside sections, so a first row without a section
                        // cannot be written. The count of leading rows is used only for the
                        // message.
                        if (!Lang[0].IsSectionTitle)
                        {
                            items = CountRowsInSection(-1);
                            MessageBox.Show("Cannot save texts without a section." +
                                            NL + "Move first " +  (items == 1 ? "line" : items + " lines") + " below a section",
                                            "Section missing", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                        for (int i = 0; i < LangSize; i++)
                        {
                            if (Lang[i].IsSectionTitle)
                            {
                                // A section's text count is written as a single byte, so 255 is
                                // the limit. For example, a section of 300 rows asks the user to
                                // move 45 lines.
                                if ((items = CountRowsInSection(i)) > 255)
                                {
                                    MessageBox.Show("Cannot save a large section (more than 255 lines)." +
                                                    NL + "Move " + (items - 255) + " line" + (items - 255 == 1 ? "" : "s") +
                                                    " from section: " + Lang[i].To,
                                                    "Large section", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    return;
                                }
                            }
                        }
                        // Titles are compared case-insensitively. The first duplicate pair found
                        // selects its second row and aborts the save.
                        for (int i = 0; i < LangSize; i++)
                        {
                            if (Lang[i].IsSectionTitle)
                            {
                                for (int j = i + 1; j < LangSize; j++)
                                {
                                    if (Lang[j].IsSectionTitle && Lang[i].To.Equals(Lang[j].To, Case))
                                    {
                                        MessageBox.Show("Duplicate sections found. Second instance is now selected." + NL +
                                                        "Change the title on section number " + Lang[i] + " or " + Lang[j],
                                                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        gridLang.CurrentCell = gridLang.Rows[j].Cells[0];
                                        return;
                                    }
                                }
                            }
                        }
                    }
                    byte[] bytes;
                    // Each non-empty translation is encoded once and checked against the size
                    // limit and against a round trip through the encoding.
                    for (int i = 0; i < LangSize; i++)
                    {
                        if (Lang[i].To.Length > 0)
                        {
                            bytes = enc.GetBytes(Lang[i].To);
                            // 256 bytes is the most a length-minus-one byte can describe for a
                            // title. 65536 is the most the UInt16 length-minus-one form allows for
                            // a text.
                            if (bytes.Length > (Lang[i].IsSectionTitle ? 256 : 65536))
                            {
                                MessageBox.Show("Cannot save selected text." + NL +
                                                "Use fewer characters or split to a new record",
                                                "Text size exceeds limit", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                gridLang.CurrentCell = gridLang.Rows[i].Cells[0];
                                return;
                            }
                            // Characters the chosen encoding cannot represent come back changed
                            // when the bytes are decoded. Such a row is selected and the save is
                            // aborted before the file is opened.
                            if (Lang[i].To != enc.GetString(bytes))
                            {
                                MessageBox.Show("Cannot save selected text." + NL +
                                                "Modify the text or change text encoding and retry",
                                                "Text encoding mismatch", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                gridLang.CurrentCell = gridLang.Rows[i].Cells[0];
                                return;
                            }
                        }
                    }
                    // Ask override? If lastFile then this folder is valid.
                    if (File.Exists(nsp) && !LastFile.Equals(nsp, Case) &&
                        MessageBox.Show(nsp + " will be overridden. Proceed ?", "File already exists",
                                        MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) != DialogResult.OK) { return; }
                    // FileMode.Create truncates an existing file, so all validation has to finish
                    // before this line.
                    using (BinaryWriter bw = new BinaryWriter(new FileStream(nsp, FileMode.Create, FileAccess.Write, FileShare.Read)))
                    {
                        // The header is written in the order of the format comment at the top of
                        // the class.
                        bw.Write(Convert.ToByte(3));
                        bw.Write(enc.CodePage);
                        bytes = enc.GetBytes(tboxCulture.Text.Trim());
                        // Lengths are stored minus one, so 1 to 256 bytes fit in one byte. For
                        // example, "fr-FR" encodes to 5 bytes and is stored as 4.
                        bw.Write((byte)(bytes.Length - 1));
                        bw.Write(bytes);
                        bytes = enc.GetBytes(tboxCultureName.Text.Trim());
                        bw.Write((byte)(bytes.Length - 1));
                        bw.Write(bytes);
                        bytes = enc.GetBytes(tboxAuthor.Text.Trim());
                        bw.Write((byte)(bytes.Length - 1));
                        bw.Write(bytes);
                        byte ix = 0;
                        // The text ID width follows the text counter: up to 255 one byte, up to
                        // 65535 a UInt16, otherwise an Int32. For example, TextID 300 gives width
                        // 1. The same width is used for every text ID below, and ReadLang reads it
                        // back the same way.
                        if (RowData.TextID > 65535) { ix = 2; } else if (RowData.TextID > 255) { ix = 1; }
                        // The section counter is always written as a UInt16. Each section's own ID
                        // below is a UInt16 only when that counter exceeds 255.
                        bw.Write((UInt16)RowData.SectionID);
                        bw.Write(ix);
                        switch (ix)
                        {
                            case 0: bw.Write((byte)RowData.TextID); break;
                            case 1: bw.Write((UInt16)RowData.TextID); break;
                            case 2: bw.Write(RowData.TextID); break;
                        }
                        List<RowData> rows;
                        int rowCount, bytesL;
                        for (int i = 0; i < LangSize; i++)
                        {
                            if (Lang[i].IsSectionTitle)
                            {
                                rows = GetRowsInSection(i);
                                if (RowData.SectionID > 255)
                                {
                                    bw.Write((UInt16)Lang[i].ID);
                                }
                                else
                                {
                                    bw.Write((byte)Lang[i].ID);
                                }
                                // A title with no translation falls back to its source text.
                                bytes = enc.GetBytes(Lang[i].To.Length > 0 ? Lang[i].To : Lang[i].From);
                                bw.Write((byte)(bytes.Length - 1));
                                bw.Write(bytes);
                                // The count matches the rows GetRowsInSection returned. In normal
                                // mode that is the number of translated rows.
                                bw.Write((byte)(rowCount = rows.Count));
                                for (int j = 0; j < rowCount; j++)
                                {
                                    switch (ix)
                                    {
                                        case 0: bw.Write((byte)rows[j].ID); break;
                                        case 1: bw.Write((UInt16)rows[j].ID); break;
                                        case 2: bw.Write(rows[j].ID); break;
                                    }
                                    // An empty text is written as "-" because a zero length byte
                                    // is reserved as the marker for the long form.
                                    bytes = enc.GetBytes(rows[j].To.Length > 0 ? rows[j].To : "-");
                                    // Up to 255 bytes, the length is one byte. Longer texts write
                                    // 0 followed by a UInt16 holding length minus one. For
                                    // example, 300 bytes become 0 then 299, and ReadLang adds the
                                    // 1 back.
                                    if ((bytesL = bytes.Length) > 255)
                                    {
                                        bw.Write((byte)0);
                                        bw.Write((UInt16)(bytesL - 1));
                                    }
                                    else
                                    {
                                        bw.Write((byte)bytesL);
                                    }
                                    bw.Write(bytes);
                                }
                            }
                        }
                    }
                    // Remembering the path lets the next save to the same file skip the overwrite
                    // question.
                    LastFile = nsp;
                    Edited = false;
                }
                catch (Exception e)
                {
                    // Any read, write or encoding failure is shown. Edited stays true, so the data
                    // remains marked unsaved.
                    MessageBox.Show(e.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Read
        /// </summary>
        public void ReadLang(DragEventArgs e, bool asSource)
        {
            // Dropping is disabled on the grid and both text boxes while a file loads, and
            // re-enabled on the last line.
            gridLang.AllowDrop = tboxFrom.AllowDrop = tboxTo.AllowDrop = false;
            // Cancelling the unsaved-data prompt leaves the current document untouched.
            if (DataSaved("Unsaved data. Loading new data will replace it"))
            {
                gridLang.ClearSelection();
                gridLang.SuspendLayout();
                Debris = new List<RowData>();
                // True when nothing is loaded, or when the loaded rows carry no source text (a
                // translation read on its own). It is computed before the lists are cleared.
                bool fromIsEmpty = LangSize == 0 || Lang[0].From.Length == 0;
                RowData.LastTextID = RowData.LastSectionID = -1;
                // Loading a new source, or a translation with no source present, starts over.
                // Otherwise the source rows and their IDs stay, and only translations are cleared
                // so the dropped file can be matched onto them.
                if (asSource || fromIsEmpty)
                {
                    Lang = new List<RowData>();
                    LangSize = 0;
                    gridLang.Rows.Clear();
                }
                else
                {
                    for (int i = 0; i < LangSize; i++)
                    {
                        Lang[i].To = string.Empty;
                        gridLang.Rows[i].Cells[1].Value = string.Empty;
                    }
                }
                // The header returns to placeholders. A translation file then overwrites them,
                // while a source file leaves them as placeholders.
                SetCulture();
                try
                {
                    // Only the first dropped file is read.
                    string[] path = (string[])e.Data.GetData(DataFormats.FileDrop, false); // can be multiple
                    // Only a translation file supplies the file name and the extension test that
                    // SaveLang uses in reset mode.
                    if (!asSource)
                    {
                        tboxFileName.Text = Paths.GetFileNameWithoutExtension(path[0]);
                        IsLang = Paths.GetExtension(path[0]).Equals("lang", Case);
                    }
                    // Later saves go to the folder of the most recently dropped file.
                    SaveDir = Paths.GetDirectoryName(path[0]);
                    using (BinaryReader br = new BinaryReader(new FileStream(path[0], FileMode.Open, FileAccess.Read, FileShare.Read)))
                    {
                        long len = br.BaseStream.Length;
                        byte b = br.ReadByte();
                        int ix = -1, numb, items;
                        Encoding enc;
                        switch (b)
                        {

                            case 3:
                                // An unknown code page makes GetEncoding throw, which lands in the
                                // catch below.
                                enc = Encoding.GetEncoding(br.ReadInt32());
                                RowData rowData;
                                if (asSource)
                                {
                                    // A source file's culture, culture name and author are
                                    // skipped; each is a length-minus-one byte followed by that
                                    // many bytes.
                                    br.ReadBytes(br.ReadByte() + 1);
                                    br.ReadBytes(br.ReadByte() + 1);
                                    br.ReadBytes(br.ReadByte() + 1);
                                    // The counters come from the file, so rows added later in dev
                                    // mode continue numbering after its highest IDs.
                                    RowData.SectionID = br.ReadUInt16();
                                    switch (ix = br.ReadByte())
                                    {
                                        case 0: RowData.TextID = br.ReadByte(); break;
                                        case 1: RowData.TextID = br.ReadUInt16(); break;
                                        case 2: RowData.TextID = br.ReadInt32(); break;
                                    }
                                    // Sections are read until the end of the stream. A section's
                                    // ID is a UInt16 only when the section counter exceeds 255,
                                    // mirroring SaveLang.
                                    while (br.BaseStream.Position < len)
                                    {
                                        rowData = new RowData { IsSectionTitle = true };
                                        if (RowData.SectionID > 255)
                                        {
                                            rowData.ID = br.ReadUInt16();
                                        }
                                        else
                                        {
                                            rowData.ID = br.ReadByte();
                                        }
                                        // Section titles and texts from a source file go into
                                        // From. Their translations stay empty.
                                        rowData.From = enc.GetString(br.ReadBytes(br.ReadByte() + 1));
                                        Lang.Add(rowData);
                                        LangSize++;
                                        items = br.ReadByte();
                                        for (int k = 0; k < items; k++)
                                        {
                                            rowData = new RowData();
                                            switch (ix)
                                            {
                                                case 0: rowData.ID = br.ReadByte(); break;
                                                case 1: rowData.ID = br.ReadUInt16(); break;
                                                case 2: rowData.ID = br.ReadInt32(); break;
                                            }
                                            numb = br.ReadByte();
                                            // A length byte of 0 means a UInt16 of length minus
                                            // one follows.
                                            if (numb == 0) { numb = br.ReadUInt16() + 1; }
                                            rowData.From = enc.GetString(br.ReadBytes(numb));
                                            Lang.Add(rowData);
                                            LangSize++;
                                        }
                                    }
                                }
                                else
                                {
                                    // If the default-encoding box was checked, the file's encoding
                                    // is parked in LastEnc and the box is cleared. Otherwise the
                                    // encoding box shows the file's encoding directly.
                                    if (checkEnc.Checked)
                                    {
                                        LastEnc = enc;
                                        checkEnc.Checked = false;
                                    }
                                    else
                                    {
                                        cboxEnc.SelectedEncoding = enc;
                                    }
                                    // The translation's header fields are shown in the header
                                    // boxes. They are not focused, so Edited is not set here.
                                    tboxCulture.Text = enc.GetString(br.ReadBytes(br.ReadByte() + 1));
                                    tboxCultureName.Text = enc.GetString(br.ReadBytes(br.ReadByte() + 1));
                                    tboxAuthor.Text = enc.GetString(br.ReadBytes(br.ReadByte() + 1));
                                    RowData.SectionID = br.ReadUInt16();
                                    switch (ix = br.ReadByte())
                                    {
                                        case 0: RowData.TextID = br.ReadByte(); break;
                                        case 1: RowData.TextID = br.ReadUInt16(); break;
                                        case 2: RowData.TextID = br.ReadInt32(); break;
                                    }
                                    // With no source present, the translation is read as the whole
                                    // document into To, leaving every From empty.
                                    if (fromIsEmpty)
                                    {
                                        while (br.BaseStream.Position < len)
                                        {
                                            rowData = new RowData { IsSectionTitle = true };
                                            if (RowData.SectionID > 255)
                                            {
                                                rowData.ID = br.ReadUInt16();
                                            }
                                            else
                                            {
                                                rowData.ID = br.ReadByte();
                                            }
                                            rowData.To = enc.GetString(br.ReadBytes(br.ReadByte() + 1));
                                            Lang.Add(rowData);
                                            LangSize++;
                                            items = br.ReadByte();
                                            for (int k = 0; k < items; k++)
                                            {
                                                rowData = new RowData();
                                                switch (ix)
                                                {
                                                    case 0: rowData.ID = br.ReadByte(); break;
                                                    case 1: rowData.ID = br.ReadUInt16(); break;
                                                    case 2: rowData.ID = br.ReadInt32(); break;
                                                }
                                                numb = br.ReadByte();
                                                if (numb == 0) { numb = br.ReadUInt16() + 1; }
                                                rowData.To = enc.GetString(br.ReadBytes(numb));
                                                Lang.Add(rowData);
                                                LangSize++;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // With source rows present, each entry is matched onto the
                                        // source by kind and ID through AddTranslation. Entries
                                        // without a match go to Debris.
                                        int srcid = 0;
                                        while (br.BaseStream.Position < len)
                                        {
                                            if (RowData.SectionID > 255)
                                            {
                                                srcid = br.ReadUInt16();
                                            }
                                            else
                                            {
                                                srcid = br.ReadByte();
                                            }
                                            AddTranslation(srcid,
                                                           enc.GetString(br.ReadBytes(br.ReadByte() + 1)), true);
                                            items = br.ReadByte();
                                            for (int k = 0; k < items; k++)
                                            {
                                                switch (ix)
                                                {
                                                    case 0: srcid = br.ReadByte(); break;
                                                    case 1: srcid = br.ReadUInt16(); break;
                                                    case 2: srcid = br.ReadInt32(); break;
                                                }
                                                numb = br.ReadByte();
                                                if (numb == 0) { numb = br.ReadUInt16() + 1; }
                                                AddTranslation(srcid, enc.GetString(br.ReadBytes(numb)), false);
                                            }
                                        }
                                        // The file is remembered only in this merge branch, so
                                        // saving back to it does not ask about overwriting.
                                        LastFile = path[0];
                                    }
                                }
                                break;

                            // Format 2 is recognised but not read. In dev mode it is passed over
                            // without a message.
                            case 2:
                                if (!DevMode)
                                {
                                    MessageBox.Show("Format not directly supported. Contact the developer", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                break;

                            default:
                                MessageBox.Show("File format unknown. Try with a different version of " + Application.ProductName, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                break;
                        }
                    }
                }
                catch (Exception exc)
                {
                    // Rows read before a failure stay in Lang and are still displayed below.
                    MessageBox.Show(exc.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                if (LangSize > 0)
                {
                    // New lists need new grid rows. SelectionChanged is detached while LangSize
                    // empty rows are added at once.
                    if (asSource || fromIsEmpty)
                    {
                        gridLang.SelectionChanged -= gridLang_SelectionChanged;
                        gridLang.Rows.Add(LangSize);
                        for (int i = 0; i < LangSize; i++)
                        {
                            if (asSource)
                            {
                                // A source load shows From. Its translations are empty, so their
                                // cells are colored green.
                                gridLang.Rows[i].Cells[0].Value = Lang[i].From.Replace(NLL, NL).Replace(NL, " | ");
                                if (Lang[i].IsSectionTitle)
                                {
                                    gridLang.Rows[i].Cells[0].Style = FromBoldStyle;
                                    gridLang.Rows[i].Cells[1].Style = Lang[i].To.Length == 0 ? ToBoldGreenStyle : ToBoldStyle;
                                }
                                else
                                {
                                    gridLang.Rows[i].Cells[1].Style = Lang[i].To.Length == 0 ? ToGreenStyle : ToStyle;
                                }
                            }
                            else
                            {
                                gridLang.Rows[i].Cells[1].Value = Lang[i].To.Replace(NLL, NL).Replace(NL, " | ");
                                if (Lang[i].IsSectionTitle)
                                {
                                    gridLang.Rows[i].Cells[1].Style = ToBoldStyle;
                                }
                            }
                        }
                        gridLang.SelectionChanged += gridLang_SelectionChanged;
                        // The load ends with no row selected, so the text boxes stay empty until
                        // the user picks one.
                        gridLang.ClearSelection();
                    }
                    else
                    {
                        // In the merge case the grid rows already match Lang, so only the
                        // translation column is refilled, with unmatched rows colored green.
                        for (int i = 0; i < LangSize; i++)
                        {
                            gridLang.Rows[i].Cells[1].Value = Lang[i].To.Replace(NLL, NL).Replace(NL, " | ");
                            if (Lang[i].IsSectionTitle)
                            {
                                gridLang.Rows[i].Cells[1].Style = Lang[i].To.Length == 0 ? ToBoldGreenStyle : ToBoldStyle;
                            }
                            else
                            {
                                gridLang.Rows[i].Cells[1].Style = Lang[i].To.Length == 0 ? ToGreenStyle : ToStyle;
                            }
                        }
                    }
                }
                gridLang.ResumeLayout();
                if (Debris.Count > 0)
                {
                    // Leftover translations mark the document edited, so closing or reloading asks
                    // first. They are listed in a separate FormDebris window at the form's
                    // location.
                    Edited = true;
                    new FormDebris(Location, Debris, diaTo.Font).Show();
                }
                else
                {
                    // A load without leftovers starts with no pending edits.
                    Edited = false;
                }
            }
            gridLang.AllowDrop = tboxFrom.AllowDrop = tboxTo.AllowDrop = true;
        }

        /// <summary>
        /// Wait, open new form with full window-size as a drop target.
        /// </summary>
        private void ShowDrag()
        {
            // Activate brings this form to the front. FormDrag receives the window bounds, the
            // horizontal offset of tboxTo from the window's left edge, and this form.
            Activate();
            new FormDrag(Bounds, splitLang.Panel2.PointToScreen(tboxTo.Location).X - Bounds.X, this).Show();
        }

        /// <summary>
        /// Prepare for messy dropping.
        /// </summary>
        private void FormLang_DragEnter(object sender, DragEventArgs e)
        {
            // The form, the grid and both text boxes all route drag entry to the same ShowDrag
            // call.
            ShowDrag();
        }

        /// <summary>
        /// Prepare for messy dropping.
        /// </summary>
        private void gridLang_DragEnter(object sender, DragEventArgs e)
        {
            ShowDrag();
        }

        /// <summary>
        /// Prepare for messy dropping.
        /// </summary>
        private void tboxTo_DragEnter(object sender, DragEventArgs e)
        {
            ShowDrag();
        }

        /// <summary>
        /// Prepare for messy dropping.
        /// </summary>
        private void tboxFrom_DragEnter(object sender, DragEventArgs e)
        {
            ShowDrag();
        }

        /// <summary>
        /// Adjust SplitterDistance.
        /// </summary>
        private void gridLang_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Only the source column drives the splitter. The 4-pixel offset is undone in
            // splitLang_SplitterMoved, so a 447-wide column gives a splitter distance of 443 and
            // the reverse.
            if (e.Column.Index == 0)
            {
                gridLang.Focus();
                splitLang.SplitterDistance = e.Column.Width - 4;
            }
        }

        private void splitLang_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Keeps the source column aligned with the upper text box, the mirror of
            // gridLang_ColumnWidthChanged.
            gridLang.Columns[0].Width = splitLang.SplitterDistance + 4;
            gridLang.Focus();
        }
    }
}
