namespace Translate
{
    partial class FormLang
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLang));
            this.splitLang = new System.Windows.Forms.SplitContainer();
            this.tboxFrom = new System.Windows.Forms.TextBox();
            this.tboxTo = new System.Windows.Forms.TextBox();
            this.flowUp = new System.Windows.Forms.FlowLayoutPanel();
            this.cboxCulture = new System.Windows.Forms.ComboBox();
            this.tboxCulture = new System.Windows.Forms.TextBox();
            this.tboxCultureName = new System.Windows.Forms.TextBox();
            this.checkEnc = new System.Windows.Forms.CheckBox();
            this.tboxFileName = new System.Windows.Forms.TextBox();
            this.tboxAuthor = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnFont = new System.Windows.Forms.Button();
            this.tipLang = new System.Windows.Forms.ToolTip(this.components);
            this.diaFrom = new System.Windows.Forms.FontDialog();
            this.menuFont = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnFromFont = new System.Windows.Forms.ToolStripMenuItem();
            this.btnToFont = new System.Windows.Forms.ToolStripMenuItem();
            this.diaTo = new System.Windows.Forms.FontDialog();
            this.gridLang = new System.Windows.Forms.DataGridView();
            this.cFrom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cTo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.splitMain = new System.Windows.Forms.SplitContainer();
            this.menuGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAddSection = new System.Windows.Forms.ToolStripMenuItem();
            this.sep1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnUp = new System.Windows.Forms.ToolStripMenuItem();
            this.btnDown = new System.Windows.Forms.ToolStripMenuItem();
            this.sep2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCopyID = new System.Windows.Forms.ToolStripMenuItem();
            this.sep4 = new System.Windows.Forms.ToolStripSeparator();
            this.btnFindDuplicates = new System.Windows.Forms.ToolStripMenuItem();
            this.btnResetPelriMex = new System.Windows.Forms.ToolStripMenuItem();
            this.sep3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.cboxEnc = new PELRIMEX.Com.ComboBoxEnc();
            this.splitLang.Panel1.SuspendLayout();
            this.splitLang.Panel2.SuspendLayout();
            this.splitLang.SuspendLayout();
            this.flowUp.SuspendLayout();
            this.menuFont.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridLang)).BeginInit();
            this.splitMain.Panel1.SuspendLayout();
            this.splitMain.Panel2.SuspendLayout();
            this.splitMain.SuspendLayout();
            this.menuGrid.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitLang
            // 
            this.splitLang.BackColor = System.Drawing.Color.Silver;
            this.splitLang.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitLang.Location = new System.Drawing.Point(0, 0);
            this.splitLang.Margin = new System.Windows.Forms.Padding(4);
            this.splitLang.Name = "splitLang";
            // 
            // splitLang.Panel1
            // 
            this.splitLang.Panel1.BackColor = System.Drawing.Color.White;
            this.splitLang.Panel1.Controls.Add(this.tboxFrom);
            this.splitLang.Panel1MinSize = 100;
            // 
            // splitLang.Panel2
            // 
            this.splitLang.Panel2.BackColor = System.Drawing.Color.White;
            this.splitLang.Panel2.Controls.Add(this.tboxTo);
            this.splitLang.Panel2MinSize = 100;
            this.splitLang.Size = new System.Drawing.Size(974, 153);
            this.splitLang.SplitterDistance = 441;
            this.splitLang.SplitterWidth = 5;
            this.splitLang.TabIndex = 0;
            this.splitLang.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitLang_SplitterMoved);
            // 
            // tboxFrom
            // 
            this.tboxFrom.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tboxFrom.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tboxFrom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tboxFrom.ForeColor = System.Drawing.Color.Black;
            this.tboxFrom.Location = new System.Drawing.Point(0, 0);
            this.tboxFrom.Margin = new System.Windows.Forms.Padding(4);
            this.tboxFrom.Multiline = true;
            this.tboxFrom.Name = "tboxFrom";
            this.tboxFrom.ReadOnly = true;
            this.tboxFrom.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tboxFrom.Size = new System.Drawing.Size(441, 153);
            this.tboxFrom.TabIndex = 0;
            this.tboxFrom.DragEnter += new System.Windows.Forms.DragEventHandler(this.tboxFrom_DragEnter);
            // 
            // tboxTo
            // 
            this.tboxTo.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tboxTo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tboxTo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tboxTo.ForeColor = System.Drawing.Color.Black;
            this.tboxTo.Location = new System.Drawing.Point(0, 0);
            this.tboxTo.Margin = new System.Windows.Forms.Padding(4);
            this.tboxTo.Multiline = true;
            this.tboxTo.Name = "tboxTo";
            this.tboxTo.ReadOnly = true;
            this.tboxTo.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tboxTo.Size = new System.Drawing.Size(528, 153);
            this.tboxTo.TabIndex = 1;
            this.tboxTo.TextChanged += new System.EventHandler(this.tboxTo_TextChanged);
            this.tboxTo.DragEnter += new System.Windows.Forms.DragEventHandler(this.tboxTo_DragEnter);
            // 
            // flowUp
            // 
            this.flowUp.AutoSize = true;
            this.flowUp.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowUp.BackColor = System.Drawing.Color.Gray;
            this.flowUp.Controls.Add(this.cboxCulture);
            this.flowUp.Controls.Add(this.tboxCulture);
            this.flowUp.Controls.Add(this.tboxCultureName);
            this.flowUp.Controls.Add(this.checkEnc);
            this.flowUp.Controls.Add(this.cboxEnc);
            this.flowUp.Controls.Add(this.tboxFileName);
            this.flowUp.Controls.Add(this.tboxAuthor);
            this.flowUp.Controls.Add(this.btnSave);
            this.flowUp.Controls.Add(this.btnFont);
            this.flowUp.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowUp.Location = new System.Drawing.Point(4, 0);
            this.flowUp.Margin = new System.Windows.Forms.Padding(4);
            this.flowUp.Name = "flowUp";
            this.flowUp.Padding = new System.Windows.Forms.Padding(0, 1, 0, 6);
            this.flowUp.Size = new System.Drawing.Size(974, 47);
            this.flowUp.TabIndex = 4;
            // 
            // cboxCulture
            // 
            this.cboxCulture.BackColor = System.Drawing.Color.White;
            this.cboxCulture.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboxCulture.DropDownWidth = 450;
            this.cboxCulture.ForeColor = System.Drawing.Color.Black;
            this.cboxCulture.FormattingEnabled = true;
            this.cboxCulture.IntegralHeight = false;
            this.cboxCulture.Location = new System.Drawing.Point(0, 6);
            this.cboxCulture.Margin = new System.Windows.Forms.Padding(0, 5, 0, 2);
            this.cboxCulture.Name = "cboxCulture";
            this.cboxCulture.Size = new System.Drawing.Size(20, 24);
            this.cboxCulture.Sorted = true;
            this.cboxCulture.TabIndex = 1;
            this.tipLang.SetToolTip(this.cboxCulture, "Select a culture\r\n(or you can type your own)");
            this.cboxCulture.DropDown += new System.EventHandler(this.cboxCulture_DropDown);
            this.cboxCulture.SelectionChangeCommitted += new System.EventHandler(this.cboxCulture_SelectionChangeCommitted);
            // 
            // tboxCulture
            // 
            this.tboxCulture.BackColor = System.Drawing.Color.White;
            this.tboxCulture.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tboxCulture.ForeColor = System.Drawing.Color.Black;
            this.tboxCulture.Location = new System.Drawing.Point(20, 7);
            this.tboxCulture.Margin = new System.Windows.Forms.Padding(0, 6, 0, 4);
            this.tboxCulture.Name = "tboxCulture";
            this.tboxCulture.Size = new System.Drawing.Size(266, 22);
            this.tboxCulture.TabIndex = 5;
            this.tipLang.SetToolTip(this.tboxCulture, "Culture (and region)\r\nThe native culture name and optionally the region");
            this.tboxCulture.TextChanged += new System.EventHandler(this.tboxCulture_TextChanged);
            // 
            // tboxCultureName
            // 
            this.tboxCultureName.BackColor = System.Drawing.Color.White;
            this.tboxCultureName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tboxCultureName.ForeColor = System.Drawing.Color.Black;
            this.tboxCultureName.Location = new System.Drawing.Point(290, 7);
            this.tboxCultureName.Margin = new System.Windows.Forms.Padding(4, 6, 4, 4);
            this.tboxCultureName.Name = "tboxCultureName";
            this.tboxCultureName.Size = new System.Drawing.Size(70, 22);
            this.tboxCultureName.TabIndex = 3;
            this.tipLang.SetToolTip(this.tboxCultureName, "Culture and region abbreviations\r\n(used to find and suggest your translation)");
            this.tboxCultureName.TextChanged += new System.EventHandler(this.tboxCultureName_TextChanged);
            // 
            // checkEnc
            // 
            this.checkEnc.AutoSize = true;
            this.checkEnc.Location = new System.Drawing.Point(368, 12);
            this.checkEnc.Margin = new System.Windows.Forms.Padding(4, 11, 0, 2);
            this.checkEnc.Name = "checkEnc";
            this.checkEnc.Size = new System.Drawing.Size(18, 17);
            this.checkEnc.TabIndex = 8;
            this.tipLang.SetToolTip(this.checkEnc, "Use the default text encoding on your system");
            this.checkEnc.UseVisualStyleBackColor = true;
            this.checkEnc.Click += new System.EventHandler(this.checkEnc_Click);
            // 
            // tboxFileName
            // 
            this.tboxFileName.BackColor = System.Drawing.Color.White;
            this.tboxFileName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tboxFileName.ForeColor = System.Drawing.Color.Black;
            this.tboxFileName.Location = new System.Drawing.Point(629, 7);
            this.tboxFileName.Margin = new System.Windows.Forms.Padding(4, 6, 4, 4);
            this.tboxFileName.Name = "tboxFileName";
            this.tboxFileName.Size = new System.Drawing.Size(100, 22);
            this.tboxFileName.TabIndex = 9;
            this.tipLang.SetToolTip(this.tboxFileName, "Translation file name\r\n(culture - region abbreviations, can be suffixed eg. xx-XX_01)");
            this.tboxFileName.TextChanged += new System.EventHandler(this.tboxFileName_TextChanged);
            // 
            // tboxAuthor
            // 
            this.tboxAuthor.BackColor = System.Drawing.Color.White;
            this.tboxAuthor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tboxAuthor.ForeColor = System.Drawing.Color.Black;
            this.tboxAuthor.Location = new System.Drawing.Point(733, 7);
            this.tboxAuthor.Margin = new System.Windows.Forms.Padding(0, 6, 5, 4);
            this.tboxAuthor.Name = "tboxAuthor";
            this.tboxAuthor.Size = new System.Drawing.Size(133, 22);
            this.tboxAuthor.TabIndex = 4;
            this.tipLang.SetToolTip(this.tboxAuthor, "Your name/alias/email\r\n(eg. by John W.)");
            this.tboxAuthor.TextChanged += new System.EventHandler(this.tboxAuthor_TextChanged);
            // 
            // btnSave
            // 
            this.btnSave.AutoSize = true;
            this.btnSave.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnSave.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.btnSave.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DimGray;
            this.btnSave.FlatAppearance.MouseOverBackColor = System.Drawing.Color.CadetBlue;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Image = global::Translate.Properties.Resources.im_save;
            this.btnSave.Location = new System.Drawing.Point(874, 4);
            this.btnSave.Name = "btnSave";
            this.btnSave.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.btnSave.Size = new System.Drawing.Size(38, 34);
            this.btnSave.TabIndex = 0;
            this.tipLang.SetToolTip(this.btnSave, "Save translation (Ctrl+S)");
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnFont
            // 
            this.btnFont.AutoSize = true;
            this.btnFont.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnFont.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.btnFont.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DimGray;
            this.btnFont.FlatAppearance.MouseOverBackColor = System.Drawing.Color.CadetBlue;
            this.btnFont.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFont.Image = global::Translate.Properties.Resources.im_font;
            this.btnFont.Location = new System.Drawing.Point(918, 4);
            this.btnFont.Name = "btnFont";
            this.btnFont.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.btnFont.Size = new System.Drawing.Size(38, 34);
            this.btnFont.TabIndex = 7;
            this.tipLang.SetToolTip(this.btnFont, "Change text fonts");
            this.btnFont.UseVisualStyleBackColor = true;
            this.btnFont.Click += new System.EventHandler(this.btnFont_Click);
            // 
            // diaFrom
            // 
            this.diaFrom.ShowEffects = false;
            // 
            // menuFont
            // 
            this.menuFont.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuFont.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnFromFont,
            this.btnToFont});
            this.menuFont.Name = "menuFont";
            this.menuFont.Size = new System.Drawing.Size(185, 52);
            // 
            // btnFromFont
            // 
            this.btnFromFont.Name = "btnFromFont";
            this.btnFromFont.Size = new System.Drawing.Size(184, 24);
            this.btnFromFont.Text = "Text to translate";
            this.btnFromFont.Click += new System.EventHandler(this.btnFromFont_Click);
            // 
            // btnToFont
            // 
            this.btnToFont.Name = "btnToFont";
            this.btnToFont.Size = new System.Drawing.Size(184, 24);
            this.btnToFont.Text = "Translated text";
            this.btnToFont.Click += new System.EventHandler(this.btnToFont_Click);
            // 
            // diaTo
            // 
            this.diaTo.ShowEffects = false;
            // 
            // gridLang
            // 
            this.gridLang.AllowUserToAddRows = false;
            this.gridLang.AllowUserToDeleteRows = false;
            this.gridLang.AllowUserToResizeRows = false;
            this.gridLang.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.gridLang.BackgroundColor = System.Drawing.Color.White;
            this.gridLang.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridLang.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.gridLang.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.DimGray;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.gridLang.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridLang.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridLang.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cFrom,
            this.cTo});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Gainsboro;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridLang.DefaultCellStyle = dataGridViewCellStyle2;
            this.gridLang.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridLang.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.gridLang.EnableHeadersVisualStyles = false;
            this.gridLang.GridColor = System.Drawing.Color.Silver;
            this.gridLang.Location = new System.Drawing.Point(0, 0);
            this.gridLang.Margin = new System.Windows.Forms.Padding(4);
            this.gridLang.MultiSelect = false;
            this.gridLang.Name = "gridLang";
            this.gridLang.ReadOnly = true;
            this.gridLang.RowHeadersVisible = false;
            this.gridLang.RowHeadersWidth = 51;
            this.gridLang.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridLang.ShowCellToolTips = false;
            this.gridLang.Size = new System.Drawing.Size(974, 245);
            this.gridLang.TabIndex = 9;
            this.gridLang.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.gridLang_ColumnWidthChanged);
            this.gridLang.SelectionChanged += new System.EventHandler(this.gridLang_SelectionChanged);
            this.gridLang.DragEnter += new System.Windows.Forms.DragEventHandler(this.gridLang_DragEnter);
            this.gridLang.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridLang_MouseDown);
            // 
            // cFrom
            // 
            this.cFrom.DividerWidth = 4;
            this.cFrom.HeaderText = "Source to translate (drop file)";
            this.cFrom.MinimumWidth = 100;
            this.cFrom.Name = "cFrom";
            this.cFrom.ReadOnly = true;
            this.cFrom.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.cFrom.Width = 447;
            // 
            // cTo
            // 
            this.cTo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.cTo.HeaderText = "Translation (type or drop file)";
            this.cTo.MinimumWidth = 100;
            this.cTo.Name = "cTo";
            this.cTo.ReadOnly = true;
            this.cTo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // splitMain
            // 
            this.splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitMain.Location = new System.Drawing.Point(4, 47);
            this.splitMain.Margin = new System.Windows.Forms.Padding(4);
            this.splitMain.Name = "splitMain";
            this.splitMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitMain.Panel1
            // 
            this.splitMain.Panel1.Controls.Add(this.gridLang);
            // 
            // splitMain.Panel2
            // 
            this.splitMain.Panel2.Controls.Add(this.splitLang);
            this.splitMain.Size = new System.Drawing.Size(974, 402);
            this.splitMain.SplitterDistance = 245;
            this.splitMain.TabIndex = 10;
            // 
            // menuGrid
            // 
            this.menuGrid.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAdd,
            this.btnAddSection,
            this.sep1,
            this.btnUp,
            this.btnDown,
            this.sep2,
            this.toolStripMenuItem1,
            this.sep3,
            this.btnRemove});
            this.menuGrid.Name = "menuFont";
            this.menuGrid.Size = new System.Drawing.Size(188, 166);
            this.menuGrid.Opening += new System.ComponentModel.CancelEventHandler(this.menuGrid_Opening);
            // 
            // btnAdd
            // 
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(187, 24);
            this.btnAdd.Text = "Add text";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnAddSection
            // 
            this.btnAddSection.Name = "btnAddSection";
            this.btnAddSection.Size = new System.Drawing.Size(187, 24);
            this.btnAddSection.Text = "Add section title";
            this.btnAddSection.Click += new System.EventHandler(this.btnAddSection_Click);
            // 
            // sep1
            // 
            this.sep1.Name = "sep1";
            this.sep1.Size = new System.Drawing.Size(184, 6);
            // 
            // btnUp
            // 
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(187, 24);
            this.btnUp.Text = "Move up";
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnDown
            // 
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(187, 24);
            this.btnDown.Text = "Move down";
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // sep2
            // 
            this.sep2.Name = "sep2";
            this.sep2.Size = new System.Drawing.Size(184, 6);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnCopyID,
            this.sep4,
            this.btnFindDuplicates,
            this.btnResetPelriMex});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(187, 24);
            this.toolStripMenuItem1.Text = "Text ID";
            // 
            // btnCopyID
            // 
            this.btnCopyID.Enabled = false;
            this.btnCopyID.Name = "btnCopyID";
            this.btnCopyID.Size = new System.Drawing.Size(221, 26);
            this.btnCopyID.Text = "ID";
            this.btnCopyID.Click += new System.EventHandler(this.btnCopyID_Click);
            // 
            // sep4
            // 
            this.sep4.Name = "sep4";
            this.sep4.Size = new System.Drawing.Size(218, 6);
            // 
            // btnFindDuplicates
            // 
            this.btnFindDuplicates.Name = "btnFindDuplicates";
            this.btnFindDuplicates.Size = new System.Drawing.Size(221, 26);
            this.btnFindDuplicates.Text = "Find text duplicates";
            this.btnFindDuplicates.Click += new System.EventHandler(this.btnFindDuplicates_Click);
            // 
            // btnResetPelriMex
            // 
            this.btnResetPelriMex.Enabled = false;
            this.btnResetPelriMex.Name = "btnResetPelriMex";
            this.btnResetPelriMex.Size = new System.Drawing.Size(221, 26);
            this.btnResetPelriMex.Text = "Reset PelriMex";
            this.btnResetPelriMex.Click += new System.EventHandler(this.btnResetPelriMex_Click);
            // 
            // sep3
            // 
            this.sep3.Name = "sep3";
            this.sep3.Size = new System.Drawing.Size(184, 6);
            // 
            // btnRemove
            // 
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(187, 24);
            this.btnRemove.Text = "Remove";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // cboxEnc
            // 
            this.cboxEnc.BackColor = System.Drawing.Color.White;
            this.cboxEnc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboxEnc.DropDownWidth = 470;
            this.cboxEnc.ForeColor = System.Drawing.Color.Black;
            this.cboxEnc.FormattingEnabled = true;
            this.cboxEnc.IntegralHeight = false;
            this.cboxEnc.Location = new System.Drawing.Point(386, 6);
            this.cboxEnc.Margin = new System.Windows.Forms.Padding(0, 5, 0, 4);
            this.cboxEnc.Name = "cboxEnc";
            this.cboxEnc.SelectedEncoding = ((System.Text.Encoding)(resources.GetObject("cboxEnc.SelectedEncoding")));
            this.cboxEnc.Size = new System.Drawing.Size(239, 24);
            this.cboxEnc.Sorted = true;
            this.cboxEnc.TabIndex = 1;
            this.tipLang.SetToolTip(this.cboxEnc, "Select text encoding");
            this.cboxEnc.EncodingChanged += new PELRIMEX.Com.EncodingChangedEventHandler(this.cboxEnc_EncodingChanged);
            this.cboxEnc.DropDown += new System.EventHandler(this.cboxEnc_DropDown);
            // 
            // FormLang
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gray;
            this.ClientSize = new System.Drawing.Size(982, 453);
            this.Controls.Add(this.splitMain);
            this.Controls.Add(this.flowUp);
            this.ForeColor = System.Drawing.Color.Black;
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MinimumSize = new System.Drawing.Size(1000, 500);
            this.Name = "FormLang";
            this.Padding = new System.Windows.Forms.Padding(4, 0, 4, 4);
            this.Text = "TorteZo Translate";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormLang_FormClosing);
            this.Shown += new System.EventHandler(this.FormLang_Shown);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.FormLang_DragEnter);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormLang_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormLang_KeyUp);
            this.splitLang.Panel1.ResumeLayout(false);
            this.splitLang.Panel1.PerformLayout();
            this.splitLang.Panel2.ResumeLayout(false);
            this.splitLang.Panel2.PerformLayout();
            this.splitLang.ResumeLayout(false);
            this.flowUp.ResumeLayout(false);
            this.flowUp.PerformLayout();
            this.menuFont.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridLang)).EndInit();
            this.splitMain.Panel1.ResumeLayout(false);
            this.splitMain.Panel2.ResumeLayout(false);
            this.splitMain.ResumeLayout(false);
            this.menuGrid.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitLang;
        private System.Windows.Forms.TextBox tboxFrom;
        private System.Windows.Forms.TextBox tboxTo;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.ToolTip tipLang;
        private PELRIMEX.Com.ComboBoxEnc cboxEnc;
        private System.Windows.Forms.ComboBox cboxCulture;
        private System.Windows.Forms.TextBox tboxCultureName;
        private System.Windows.Forms.FlowLayoutPanel flowUp;
        private System.Windows.Forms.TextBox tboxAuthor;
        private System.Windows.Forms.TextBox tboxCulture;
        private System.Windows.Forms.Button btnFont;
        private System.Windows.Forms.FontDialog diaFrom;
        private System.Windows.Forms.ContextMenuStrip menuFont;
        private System.Windows.Forms.ToolStripMenuItem btnFromFont;
        private System.Windows.Forms.ToolStripMenuItem btnToFont;
        private System.Windows.Forms.FontDialog diaTo;
        private System.Windows.Forms.CheckBox checkEnc;
        private System.Windows.Forms.DataGridView gridLang;
        private System.Windows.Forms.SplitContainer splitMain;
        private System.Windows.Forms.ContextMenuStrip menuGrid;
        private System.Windows.Forms.ToolStripMenuItem btnUp;
        private System.Windows.Forms.ToolStripMenuItem btnDown;
        private System.Windows.Forms.ToolStripSeparator sep1;
        private System.Windows.Forms.ToolStripMenuItem btnAdd;
        private System.Windows.Forms.ToolStripSeparator sep2;
        private System.Windows.Forms.ToolStripMenuItem btnRemove;
        private System.Windows.Forms.TextBox tboxFileName;
        private System.Windows.Forms.ToolStripMenuItem btnAddSection;
        private System.Windows.Forms.ToolStripSeparator sep3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem btnFindDuplicates;
        private System.Windows.Forms.ToolStripMenuItem btnCopyID;
        private System.Windows.Forms.ToolStripSeparator sep4;
        private System.Windows.Forms.DataGridViewTextBoxColumn cFrom;
        private System.Windows.Forms.DataGridViewTextBoxColumn cTo;
        private System.Windows.Forms.ToolStripMenuItem btnResetPelriMex;
    }
}
