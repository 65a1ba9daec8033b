/*
 * Lets the user pick a UI language and text size. The constructor scans Data/Languages beside the
 * executable for .lang files and reads each file's header to add a combo entry. It keeps the file
 * names in Langs at the same indexes as the combo items. Choosing an entry loads it through Trans
 * and stores the name in Startup.LangFile. Changing the font stores only its point size in
 * Startup.FontSize.
 */
using PELRIMEX;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace CSlide
{
	public class FormLang : Form
	{
		private IContainer components;
		private ComboBox cboxLang;
		private Button btnOk;
		private Button btnAppFont;
		private FontDialog diaAppFont;
		private Button btnCancel;
		private Label labAppFont;
		private Label labLang;
		private FlowLayoutPanel flowLang;

		/// <summary>
		/// Index 0 is the empty name for built-in English. Each later entry is a file name without
		/// extension.
		/// </summary>
		private readonly List<string> Langs = new List<string>();

		public FormLang(bool showCancelButton)
		{
			this.InitializeComponent();
			// The flag also turns on matching the current culture against each file's language
			// code below.
			if(showCancelButton)
			{
				StartPosition = FormStartPosition.CenterScreen;
			}
			this.btnCancel.Visible = showCancelButton;
			this.ControlBox = showCancelButton;
			this.Text = System.Windows.Forms.Application.ProductName;
			this.Icon = Properties.Resources.CSlide64;
			this.Font = this.diaAppFont.Font = Startup.GetUiFont();
			this.SetTexts();
			this.labLang.ForeColor = this.labAppFont.ForeColor = Startup.TextColor;
			this.flowLang.BackColor = Startup.BorderColor;
			string LangFolder = System.Windows.Forms.Application.StartupPath + Path.DirectorySeparatorChar + "Data" + Path.DirectorySeparatorChar + "Languages" + Path.DirectorySeparatorChar;
			string LangCode = Thread.CurrentThread.CurrentCulture.Name;
			Langs.Add(string.Empty);
			this.cboxLang.Items.Add("English - by default");
			if(Directory.Exists(LangFolder))
			{
				foreach(string LangFile in Directory.GetFiles(LangFolder, "*.lang"))
				{
					while(true)
					{
						try
						{
							// After the marker byte the header holds an Int32 code page for the
							// encoding, then three strings. Each string is preceded by a byte one
							// less than its length, so a byte of 4 reads 5 bytes.
							using(BinaryReader r = new BinaryReader(new FileStream(LangFile, FileMode.Open, FileAccess.Read, FileShare.Read)))
							{
								if(r.ReadByte() == 3) // valid file
								{
									Encoding Enc = Encoding.GetEncoding(r.ReadInt32());
									string CodePage = Enc.GetString(r.ReadBytes(r.ReadByte() + 1));
									string LangCode2 = Enc.GetString(r.ReadBytes(r.ReadByte() + 1));
									string NativeName = Enc.GetString(r.ReadBytes(r.ReadByte() + 1));
									this.Langs.Add(Path.GetFileNameWithoutExtension(LangFile));
									this.cboxLang.Items.Add(CodePage + " - " + NativeName);
									// Only the first file whose code matches the culture, ignoring
									// case, is picked, because the flag is cleared on that match.
									if(showCancelButton && LangCode.Equals(LangCode2, StringComparison.OrdinalIgnoreCase))
									{
										Startup.LangFile = Path.GetFileNameWithoutExtension(LangFile);
										showCancelButton = false;
									}
								}
							}
						}
						catch(Exception e)
						{
							// Retry reopens the same file, and Cancel skips to the next one.
							if(MessageBox.Show(e.Message,
								System.Windows.Forms.Application.ProductName,
								MessageBoxButtons.RetryCancel,
								MessageBoxIcon.Error) == DialogResult.Cancel)
							{
								break;
							}
							continue;
						}
						break;
					}
				}
			}
			int Index = Langs.IndexOf(Startup.LangFile);
			if(Index == -1)
			{
				Startup.LangFile = string.Empty;
				Index = 0;
			}
			this.cboxLang.SelectedIndex = Index;
			// Applies the selection at once, so the form's texts appear in that language.
			this.cboxLang_SelectionChangeCommitted(null, null);
			int Width = this.cboxLang.DropDownWidth, NewWidth;
			foreach(string Item in this.cboxLang.Items)
			{
				// Widens the drop-down to fit the longest item, adding 0.4 pixel per character.
				// For example, a 20-character item measured at 150 gives 158. The designer's width
				// is the minimum.
				NewWidth = TextRenderer.MeasureText(Item, this.cboxLang.Font).Width + Convert.ToInt32(Item.Length * 0.4);
				if(NewWidth > Width)
				{
					Width = NewWidth;
				}
			}
			this.cboxLang.DropDownWidth = Width;
		}

		private void FormLang_Shown(object sender, EventArgs e)
		{
			this.flowLang.Focus();
		}

		private void FormLang_Resize(object sender, EventArgs e)
		{
			this.Refresh();
		}

		private void FormLang_Paint(object sender, PaintEventArgs e)
		{
			using(System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(this.ClientRectangle, Startup.HeaderColor, Startup.BackColor, 90.0F))
			{
				e.Graphics.FillRectangle(brush, this.ClientRectangle);
			}
		}

		private void cboxLang_SelectionChangeCommitted(object sender, EventArgs e)
		{
			// If the file fails to load, English is selected and stored instead.
			if(!Trans.Init(this.Langs[this.cboxLang.SelectedIndex], true))
			{
				this.cboxLang.SelectedIndex = 0;
			}
			Startup.LangFile = this.Langs[this.cboxLang.SelectedIndex];
			this.flowLang.Focus();
			this.SetTexts();
		}

		private void btnAppFont_Click(object sender, EventArgs e)
		{
			if(this.diaAppFont.ShowDialog() == DialogResult.OK)
			{
				// Convert.ToSByte rounds to the nearest whole point, with ties going to even. The
				// dialog's MaxSize of 127 keeps the size within sbyte range.
				Startup.FontSize = Convert.ToSByte(this.diaAppFont.Font.SizeInPoints);
				this.Font = Startup.GetUiFont();
				this.labAppFont.Text = Trans.Get("Text font") + " : " + this.Font.Name + " " + this.Font.Size;
			}
			this.flowLang.Focus();
		}

		private void SetTexts()
		{
			this.labLang.Text = Trans.Get("Language");
			this.labAppFont.Text = Trans.Get("Text font") + " : " + this.Font.Name + " " + this.Font.Size;
			this.btnAppFont.Text = Trans.Get("Change text font");
			this.btnOk.Text = Trans.Get("Ok");
			this.btnCancel.Text = Trans.Get("Cancel");
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.cboxLang = new ComboBox();
			this.btnOk = new Button();
			this.btnAppFont = new Button();
			this.diaAppFont = new FontDialog();
			this.labAppFont = new Label();
			this.btnCancel = new Button();
			this.labLang = new Label();
			this.flowLang = new FlowLayoutPanel();
			this.flowLang.SuspendLayout();
			this.SuspendLayout();
			// 
			// cboxLang
			// 
			this.cboxLang.BackColor = Color.White;
			this.cboxLang.Dock = DockStyle.Top;
			this.cboxLang.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboxLang.FormattingEnabled = true;
			this.cboxLang.Location = new Point(10, 42);
			this.cboxLang.Name = "cboxLang";
			this.cboxLang.Size = new Size(462, 24);
			this.cboxLang.TabIndex = 0;
			this.cboxLang.SelectionChangeCommitted += new EventHandler(this.cboxLang_SelectionChangeCommitted);
			// 
			// btnOk
			// 
			this.btnOk.AutoSize = true;
			this.btnOk.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.btnOk.DialogResult = DialogResult.OK;
			this.btnOk.Location = new Point(260, 6);
			this.btnOk.Name = "btnOk";
			this.btnOk.Padding = new Padding(30, 2, 30, 2);
			this.btnOk.Size = new Size(96, 31);
			this.btnOk.TabIndex = 1;
			this.btnOk.Text = "Ok";
			this.btnOk.UseVisualStyleBackColor = true;
			// 
			// btnAppFont
			// 
			this.btnAppFont.AutoSize = true;
			this.btnAppFont.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.btnAppFont.Dock = DockStyle.Top;
			this.btnAppFont.Location = new Point(10, 95);
			this.btnAppFont.Name = "btnAppFont";
			this.btnAppFont.Padding = new Padding(2);
			this.btnAppFont.Size = new Size(462, 31);
			this.btnAppFont.TabIndex = 3;
			this.btnAppFont.Text = "Change text font";
			this.btnAppFont.UseVisualStyleBackColor = true;
			this.btnAppFont.Click += new EventHandler(this.btnAppFont_Click);
			// 
			// diaAppFont
			// 
			this.diaAppFont.MaxSize = 127;
			this.diaAppFont.ShowEffects = false;
			// 
			// labAppFont
			// 
			this.labAppFont.AutoSize = true;
			this.labAppFont.BackColor = Color.Transparent;
			this.labAppFont.Dock = DockStyle.Top;
			this.labAppFont.Location = new Point(10, 66);
			this.labAppFont.Name = "labAppFont";
			this.labAppFont.Padding = new Padding(0, 10, 0, 2);
			this.labAppFont.Size = new Size(63, 29);
			this.labAppFont.TabIndex = 4;
			this.labAppFont.Text = "Text font";
			// 
			// btnCancel
			// 
			this.btnCancel.AutoSize = true;
			this.btnCancel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(362, 6);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Padding = new Padding(15, 2, 15, 2);
			this.btnCancel.Size = new Size(91, 31);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// labLang
			// 
			this.labLang.AutoSize = true;
			this.labLang.BackColor = Color.Transparent;
			this.labLang.Dock = DockStyle.Top;
			this.labLang.Location = new Point(10, 20);
			this.labLang.Name = "labLang";
			this.labLang.Padding = new Padding(0, 2, 2, 3);
			this.labLang.Size = new Size(74, 22);
			this.labLang.TabIndex = 6;
			this.labLang.Text = "Language";
			// 
			// flowLang
			// 
			this.flowLang.AutoSize = true;
			this.flowLang.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.flowLang.BackColor = Color.DimGray;
			this.flowLang.Controls.Add(this.btnCancel);
			this.flowLang.Controls.Add(this.btnOk);
			this.flowLang.Dock = DockStyle.Bottom;
			this.flowLang.FlowDirection = FlowDirection.RightToLeft;
			this.flowLang.Location = new Point(10, 150);
			this.flowLang.Name = "flowLang";
			this.flowLang.Padding = new Padding(3);
			this.flowLang.Size = new Size(462, 43);
			this.flowLang.TabIndex = 8;
			// 
			// FormLang
			// 
			this.AutoScaleDimensions = new SizeF(8F, 16F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.Gray;
			this.ClientSize = new Size(482, 213);
			this.Controls.Add(this.flowLang);
			this.Controls.Add(this.btnAppFont);
			this.Controls.Add(this.labAppFont);
			this.Controls.Add(this.cboxLang);
			this.Controls.Add(this.labLang);
			this.ForeColor = Color.Black;
			this.Margin = new Padding(4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new Size(400, 250);
			this.Name = "FormLang";
			this.Padding = new Padding(10, 20, 10, 20);
			this.SizeGripStyle = SizeGripStyle.Hide;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Shown += new EventHandler(this.FormLang_Shown);
			this.Paint += new PaintEventHandler(this.FormLang_Paint);
			this.Resize += new EventHandler(this.FormLang_Resize);
			this.flowLang.ResumeLayout(false);
			this.flowLang.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
