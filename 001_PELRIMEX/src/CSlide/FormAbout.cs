/*
 * Shows a resizable dialog with five read-only text pages and links for the web and mail. The
 * constructor styles the form from Startup, translates it through Trans, and sets the left button
 * to either donate or check for updates. The Shown handler then opens the requested page. The left
 * button's text is the only record of which action it takes.
 */
using PELRIMEX;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace CSlide
{
	public class FormAbout : Form
	{
		/// <summary>
		/// Page to open once the form is shown; 0 to 4 follow the order the pages are added to
		/// tabAbout, so 4 is License.
		/// </summary>
		private readonly int SelectedTabIndex;
		private IContainer components;
		private Button btnOk;
		private LinkLabel linkWeb;
		private LinkLabel linkMail;
		private ToolTip tipAbout;
		private TabControl tabAbout;
		private TabPage pageAbout;
		private TabPage pageLicense;
		private TabPage pageChanges;
		private RichTextBox rtboxAbout;
		private RichTextBox rtboxChanges;
		private RichTextBox rtboxLicense;
		private Button btnDonate;
		private TabPage pageHelp;
		private RichTextBox rtboxHelp;
		private TabPage pageCredits;
		private RichTextBox rtboxCredits;

		public FormAbout(int tabIndex)
		{
			this.InitializeComponent();
			this.Icon = Properties.Resources.CSlide64;
			this.Font = Startup.GetUiFont();
			this.BackColor = Startup.BackColor;
			// The link font is two points larger than the UI font. When bold exists, the regular
			// copy is disposed once the bold one is built from it, and both link labels share the
			// result.
			Font FontTemp = new Font(this.Font.FontFamily.Name, this.Font.SizeInPoints + 2F);
			if(FontTemp.FontFamily.IsStyleAvailable(FontStyle.Bold))
			{
				Font FontRegular = FontTemp;
				FontTemp = new Font(FontRegular, FontStyle.Bold);
				FontRegular.Dispose();
			}
			this.linkWeb.Font = this.linkMail.Font = FontTemp;
			// Index 4 opens centered on the screen instead of over its parent.
			if(tabIndex == 4)
			{
				StartPosition = FormStartPosition.CenterScreen;
			}
			this.SelectedTabIndex = tabIndex;
			Trans.Set(new Control[] { this.pageAbout, this.pageHelp, this.pageChanges, this.pageCredits, this.pageLicense });
			Trans.Set(this.rtboxAbout, new string[] { "Version:", "Release date:", "License:", "Copyright", "Visit website:", "Email support:", "Makes use of modified icons from" });
			Trans.Set(this.rtboxHelp);
			Trans.Set(this.rtboxCredits, new string[] { "Developer:", "Testers:", "Translators:", "Donors:" });
			Trans.Set(this.rtboxLicense);
			// When the update stamp file exists, the button checks for updates and gets no
			// tooltip.
			if(File.Exists(Startup.UpdateStampPath))
			{
				this.btnDonate.Text = Trans.Get("Check for updates");
			}
			else
			{
				Trans.Set(this.btnDonate);
				this.tipAbout.SetToolTip(this.btnDonate, Trans.Get("Donate to support further development"));
			}
			Trans.Set(this.btnOk);
		}

		private void About_Shown(object sender, EventArgs e)
		{
			this.tabAbout.Focus();
			// Page 0 is already selected by default, so only other pages need setting.
			if(this.SelectedTabIndex > 0)
			{
				this.tabAbout.SelectedIndex = this.SelectedTabIndex;
			}
		}

		private void FormAbout_SizeChanged(object sender, EventArgs e)
		{
			this.Refresh();
		}

		private void linkWeb_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Run.Web(true);
		}

		private void linkMail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Run.Mail(true);
		}

		private void rtboxAbout_LinkClicked(object sender, LinkClickedEventArgs e)
		{
			Run.Web(e.LinkText, true);
		}

		private void rtboxLicense_LinkClicked(object sender, LinkClickedEventArgs e)
		{
			Run.Web(e.LinkText, true);
		}

		private void rtboxChanges_LinkClicked(object sender, LinkClickedEventArgs e)
		{
			Run.Web(e.LinkText, true);
		}

		private void btnDonate_Click(object sender, EventArgs e)
		{
			// The button is disabled while the action runs, so it cannot start again before the
			// action returns. The branch follows the button text set in the constructor.
			this.btnDonate.Enabled = false;
			if(this.btnDonate.Text == Trans.Get("Donate"))
			{
				Run.Donation(true);
			}
			else
			{
				Startup.CheckForUpdates(true);
			}
			this.btnDonate.Enabled = true;
			this.tabAbout.Focus();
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
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FormAbout));
			this.btnOk = new Button();
			this.btnDonate = new Button();
			this.tipAbout = new ToolTip(this.components);
			this.linkWeb = new LinkLabel();
			this.linkMail = new LinkLabel();
			this.tabAbout = new TabControl();
			this.pageAbout = new TabPage();
			this.rtboxAbout = new RichTextBox();
			this.pageHelp = new TabPage();
			this.rtboxHelp = new RichTextBox();
			this.pageChanges = new TabPage();
			this.rtboxChanges = new RichTextBox();
			this.pageCredits = new TabPage();
			this.rtboxCredits = new RichTextBox();
			this.pageLicense = new TabPage();
			this.rtboxLicense = new RichTextBox();
			this.tabAbout.SuspendLayout();
			this.pageAbout.SuspendLayout();
			this.pageHelp.SuspendLayout();
			this.pageChanges.SuspendLayout();
			this.pageCredits.SuspendLayout();
			this.pageLicense.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOk
			// 
			this.btnOk.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.btnOk.AutoSize = true;
			this.btnOk.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.btnOk.DialogResult = DialogResult.OK;
			this.btnOk.Location = new Point(485, 328);
			this.btnOk.Name = "btnOk";
			this.btnOk.Padding = new Padding(50, 2, 50, 2);
			this.btnOk.Size = new Size(136, 31);
			this.btnOk.TabIndex = 0;
			this.btnOk.Text = "Ok";
			this.btnOk.UseVisualStyleBackColor = true;
			// 
			// btnDonate
			// 
			this.btnDonate.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.btnDonate.AutoSize = true;
			this.btnDonate.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.btnDonate.Location = new Point(11, 328);
			this.btnDonate.Name = "btnDonate";
			this.btnDonate.Padding = new Padding(30, 2, 30, 2);
			this.btnDonate.Size = new Size(124, 31);
			this.btnDonate.TabIndex = 18;
			this.btnDonate.Text = "Donate";
			this.btnDonate.UseVisualStyleBackColor = true;
			this.btnDonate.Click += new EventHandler(this.btnDonate_Click);
			// 
			// linkWeb
			// 
			this.linkWeb.Dock = DockStyle.Bottom;
			this.linkWeb.LinkBehavior = LinkBehavior.HoverUnderline;
			this.linkWeb.LinkColor = Color.RoyalBlue;
			this.linkWeb.Location = new Point(4, 209);
			this.linkWeb.Margin = new Padding(4, 0, 4, 0);
			this.linkWeb.Name = "linkWeb";
			this.linkWeb.Size = new Size(602, 30);
			this.linkWeb.TabIndex = 3;
			this.linkWeb.TabStop = true;
			this.linkWeb.Text = "slideshowmaker.example";
			this.linkWeb.TextAlign = ContentAlignment.MiddleLeft;
			this.linkWeb.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkWeb_LinkClicked);
			// 
			// linkMail
			// 
			this.linkMail.Dock = DockStyle.Bottom;
			this.linkMail.LinkBehavior = LinkBehavior.HoverUnderline;
			this.linkMail.LinkColor = Color.RoyalBlue;
			this.linkMail.Location = new Point(4, 239);
			this.linkMail.Margin = new Padding(4, 0, 4, 0);
			this.linkMail.Name = "linkMail";
			this.linkMail.Size = new Size(602, 30);
			this.linkMail.TabIndex = 4;
			this.linkMail.TabStop = true;
			this.linkMail.Text = "support@slideshowmaker.example";
			this.linkMail.TextAlign = ContentAlignment.MiddleLeft;
			this.linkMail.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkMail_LinkClicked);
			// 
			// tabAbout
			// 
			this.tabAbout.Controls.Add(this.pageAbout);
			this.tabAbout.Controls.Add(this.pageHelp);
			this.tabAbout.Controls.Add(this.pageChanges);
			this.tabAbout.Controls.Add(this.pageCredits);
			this.tabAbout.Controls.Add(this.pageLicense);
			this.tabAbout.Dock = DockStyle.Fill;
			this.tabAbout.Location = new Point(7, 6);
			this.tabAbout.Margin = new Padding(4);
			this.tabAbout.Name = "tabAbout";
			this.tabAbout.Padding = new Point(20, 8);
			this.tabAbout.SelectedIndex = 0;
			this.tabAbout.Size = new Size(618, 312);
			this.tabAbout.TabIndex = 10;
			// 
			// pageAbout
			// 
			this.pageAbout.BackColor = Color.White;
			this.pageAbout.Controls.Add(this.rtboxAbout);
			this.pageAbout.Controls.Add(this.linkWeb);
			this.pageAbout.Controls.Add(this.linkMail);
			this.pageAbout.Location = new Point(4, 35);
			this.pageAbout.Margin = new Padding(4);
			this.pageAbout.Name = "pageAbout";
			this.pageAbout.Padding = new Padding(4);
			this.pageAbout.Size = new Size(610, 273);
			this.pageAbout.TabIndex = 0;
			this.pageAbout.Text = "About";
			// 
			// rtboxAbout
			// 
			this.rtboxAbout.BackColor = Color.White;
			this.rtboxAbout.BorderStyle = BorderStyle.None;
			this.rtboxAbout.Dock = DockStyle.Fill;
			this.rtboxAbout.ForeColor = Color.Black;
			this.rtboxAbout.Location = new Point(4, 4);
			this.rtboxAbout.Margin = new Padding(4);
			this.rtboxAbout.Name = "rtboxAbout";
			this.rtboxAbout.ReadOnly = true;
			this.rtboxAbout.Size = new Size(602, 205);
			this.rtboxAbout.TabIndex = 0;
			this.rtboxAbout.Text = resources.GetString("rtboxAbout.Text");
			this.rtboxAbout.LinkClicked += new LinkClickedEventHandler(this.rtboxAbout_LinkClicked);
			// 
			// pageHelp
			// 
			this.pageHelp.BackColor = Color.White;
			this.pageHelp.Controls.Add(this.rtboxHelp);
			this.pageHelp.Location = new Point(4, 35);
			this.pageHelp.Margin = new Padding(4);
			this.pageHelp.Name = "pageHelp";
			this.pageHelp.Padding = new Padding(4);
			this.pageHelp.Size = new Size(610, 273);
			this.pageHelp.TabIndex = 3;
			this.pageHelp.Text = "Help";
			// 
			// rtboxHelp
			// 
			this.rtboxHelp.BackColor = Color.White;
			this.rtboxHelp.BorderStyle = BorderStyle.None;
			this.rtboxHelp.Dock = DockStyle.Fill;
			this.rtboxHelp.ForeColor = Color.Black;
			this.rtboxHelp.Location = new Point(4, 4);
			this.rtboxHelp.Margin = new Padding(4);
			this.rtboxHelp.Name = "rtboxHelp";
			this.rtboxHelp.ReadOnly = true;
			this.rtboxHelp.Size = new Size(602, 265);
			this.rtboxHelp.TabIndex = 2;
			this.rtboxHelp.Text = resources.GetString("rtboxHelp.Text");
			// 
			// pageChanges
			// 
			this.pageChanges.Controls.Add(this.rtboxChanges);
			this.pageChanges.Location = new Point(4, 35);
			this.pageChanges.Margin = new Padding(4);
			this.pageChanges.Name = "pageChanges";
			this.pageChanges.Padding = new Padding(4);
			this.pageChanges.Size = new Size(610, 273);
			this.pageChanges.TabIndex = 2;
			this.pageChanges.Text = "Changes";
			this.pageChanges.UseVisualStyleBackColor = true;
			// 
			// rtboxChanges
			// 
			this.rtboxChanges.BackColor = Color.White;
			this.rtboxChanges.BorderStyle = BorderStyle.None;
			this.rtboxChanges.Dock = DockStyle.Fill;
			this.rtboxChanges.ForeColor = Color.Black;
			this.rtboxChanges.Location = new Point(4, 4);
			this.rtboxChanges.Margin = new Padding(4);
			this.rtboxChanges.Name = "rtboxChanges";
			this.rtboxChanges.ReadOnly = true;
			this.rtboxChanges.Size = new Size(602, 265);
			this.rtboxChanges.TabIndex = 1;
			this.rtboxChanges.Text = resources.GetString("rtboxChanges.Text");
			this.rtboxChanges.LinkClicked += new LinkClickedEventHandler(this.rtboxChanges_LinkClicked);
			// 
			// pageCredits
			// 
			this.pageCredits.Controls.Add(this.rtboxCredits);
			this.pageCredits.Location = new Point(4, 35);
			this.pageCredits.Margin = new Padding(4);
			this.pageCredits.Name = "pageCredits";
			this.pageCredits.Padding = new Padding(4);
			this.pageCredits.Size = new Size(610, 273);
			this.pageCredits.TabIndex = 4;
			this.pageCredits.Text = "Credits";
			this.pageCredits.UseVisualStyleBackColor = true;
			// 
			// rtboxCredits
			// 
			this.rtboxCredits.BackColor = Color.White;
			this.rtboxCredits.BorderStyle = BorderStyle.None;
			this.rtboxCredits.Dock = DockStyle.Fill;
			this.rtboxCredits.ForeColor = Color.Black;
			this.rtboxCredits.Location = new Point(4, 4);
			this.rtboxCredits.Margin = new Padding(4);
			this.rtboxCredits.Name = "rtboxCredits";
			this.rtboxCredits.ReadOnly = true;
			this.rtboxCredits.Size = new Size(602, 265);
			this.rtboxCredits.TabIndex = 2;
			this.rtboxCredits.Text = "Developer:\n- Jordan Q. M.\n\nTesters:\n- Sam T.\n- Lee K.\n\nTranslators:\n- Robin (French)\n\nDonors:\n- Sam T. (Denmark)\n- Chris P.";
			// 
			// pageLicense
			// 
			this.pageLicense.Controls.Add(this.rtboxLicense);
			this.pageLicense.Location = new Point(4, 35);
			this.pageLicense.Margin = new Padding(4);
			this.pageLicense.Name = "pageLicense";
			this.pageLicense.Padding = new Padding(4);
			this.pageLicense.Size = new Size(610, 273);
			this.pageLicense.TabIndex = 1;
			this.pageLicense.Text = "License";
			this.pageLicense.UseVisualStyleBackColor = true;
			// 
			// rtboxLicense
			// 
			this.rtboxLicense.BackColor = Color.White;
			this.rtboxLicense.BorderStyle = BorderStyle.None;
			this.rtboxLicense.Dock = DockStyle.Fill;
			this.rtboxLicense.ForeColor = Color.Black;
			this.rtboxLicense.Location = new Point(4, 4);
			this.rtboxLicense.Margin = new Padding(4);
			this.rtboxLicense.Name = "rtboxLicense";
			this.rtboxLicense.ReadOnly = true;
			this.rtboxLicense.Size = new Size(602, 265);
			this.rtboxLicense.TabIndex = 1;
			this.rtboxLicense.Text = resources.GetString("rtboxLicense.Text");
			this.rtboxLicense.LinkClicked += new LinkClickedEventHandler(this.rtboxLicense_LinkClicked);
			// 
			// FormAbout
			// 
			this.AutoScaleDimensions = new SizeF(8F, 16F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.DimGray;
			this.ClientSize = new Size(632, 373);
			this.Controls.Add(this.btnDonate);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.tabAbout);
			this.DoubleBuffered = true;
			this.ForeColor = Color.Black;
			this.Margin = new Padding(4);
			this.MinimizeBox = false;
			this.MinimumSize = new Size(650, 420);
			this.Name = "FormAbout";
			this.Padding = new Padding(7, 6, 7, 55);
			this.ShowInTaskbar = false;
			this.SizeGripStyle = SizeGripStyle.Hide;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "CSlide";
			this.Shown += new EventHandler(this.About_Shown);
			this.SizeChanged += new EventHandler(this.FormAbout_SizeChanged);
			this.tabAbout.ResumeLayout(false);
			this.pageAbout.ResumeLayout(false);
			this.pageHelp.ResumeLayout(false);
			this.pageChanges.ResumeLayout(false);
			this.pageCredits.ResumeLayout(false);
			this.pageLicense.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
