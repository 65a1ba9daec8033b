using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class TextViewerForm : Form
{
    private IContainer components;

    private Button okButton;

    private TextBox textBox;

    private Button openButton;

    public TextViewerForm(string text, bool isInfo)
    {
        InitializeComponent();
        base.Icon = Resources2.AppIcon();
        base.Font = Startup.GetUiFont();
        // Applied after InitializeComponent, so these colours override the designer values.
        base.BackColor = Startup.BorderColor;
        textBox.BackColor = Startup.BackColor;
        textBox.ForeColor = Startup.TextColor;
        textBox.Text = text;
        // Only the labels change: the left button still returns DialogResult.Yes and the right
        // one, now "No", returns OK, so callers test for Yes.
        if (!isInfo)
        {
            openButton.Text = "Yes";
            okButton.Text = "No";
        }
    }

    protected override CreateParams CreateParams
    {
        get
        {
            CreateParams createParams = base.CreateParams;
            // Adds one extended style bit each time the window handle is created.
            createParams.ExStyle |= 33554432;
            return createParams;
        }
    }

    private void OnFormShown(object sender, EventArgs e)
    {
        BringToFront();
        Activate();
        textBox.Focus();
        // Clears the initial selection so the text shows unselected with the caret at the start.
        textBox.Select(0, 0);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        okButton = new Button();
        textBox = new TextBox();
        openButton = new Button();
        SuspendLayout();
        okButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
        okButton.AutoSize = true;
        okButton.DialogResult = DialogResult.OK;
        okButton.Location = new Point(351, 254);
        okButton.Name = "btnOK";
        okButton.Padding = new Padding(20, 1, 20, 2);
        okButton.Size = new Size(121, 26);
        okButton.TabIndex = 0;
        okButton.Text = "OK";
        okButton.UseVisualStyleBackColor = true;
        textBox.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
        textBox.BackColor = Color.FromArgb(70, 70, 70);
        textBox.BorderStyle = BorderStyle.None;
        textBox.Location = new Point(10, 10);
        textBox.Multiline = true;
        textBox.Name = "textBox1";
        textBox.ReadOnly = true;
        textBox.Size = new Size(464, 230);
        textBox.TabIndex = 1;
        openButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
        openButton.AutoSize = true;
        openButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        openButton.DialogResult = DialogResult.Yes;
        openButton.Location = new Point(12, 254);
        openButton.Name = "buttonOpen";
        openButton.Padding = new Padding(20, 1, 20, 2);
        openButton.Size = new Size(130, 26);
        openButton.TabIndex = 2;
        openButton.Text = "Open";
        openButton.UseVisualStyleBackColor = true;
        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        AutoSize = true;
        AutoSizeMode = AutoSizeMode.GrowAndShrink;
        BackColor = Color.FromArgb(50, 50, 50);
        ClientSize = new Size(484, 292);
        base.Controls.Add(openButton);
        base.Controls.Add(okButton);
        base.Controls.Add(textBox);
        ForeColor = Color.Black;
        MaximizeBox = false;
        MinimumSize = new Size(500, 330);
        base.Name = "ScrollableMessageBox";
        SizeGripStyle = SizeGripStyle.Hide;
        StartPosition = FormStartPosition.CenterScreen;
        base.Text = "Info";
        Shown += new EventHandler(OnFormShown);
        ResumeLayout(false);
        PerformLayout();
    }
}
