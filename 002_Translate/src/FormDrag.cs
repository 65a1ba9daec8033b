using System.Drawing;
using System.Windows.Forms;

namespace Translate
{
    /// <summary>
    /// Drop target over the whole editor: left of split loads the source, right of it the translation.
    /// </summary>
    public class FormDrag : Form
    {
        /// <summary>
        /// The editor that reads the dropped file.
        /// </summary>
        private readonly FormLang Editor;

        /// <summary>
        /// Distance from the left of the source and translation sides.
        /// </summary>
        private readonly int Split;

        /// <summary>
        /// Whether a drag is over the cover or one of its labels.
        /// </summary>
        private bool Over;

        /// <summary>
        /// Cover bounds, split at split.
        /// </summary>
        public FormDrag(Rectangle bounds, int split, FormLang owner)
        {
            Editor = owner;
            Split = split;
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            TopMost = true;
            AllowDrop = true;
            Opacity = 0.8;
            BackColor = Color.CadetBlue;
            Bounds = bounds;
            // Docked left at the split's width, this label covers exactly the source side; the
            // next fills the rest.
            Controls.Add(new Label { Text = "Source", Dock = DockStyle.Left, Width = split, BackColor = Color.Gray, ForeColor = Color.White, TextAlign = ContentAlignment.MiddleCenter });
            Controls.Add(new Label { Text = "Translation", Dock = DockStyle.Fill, ForeColor = Color.White, TextAlign = ContentAlignment.MiddleCenter });
            // The labels cover the whole form and take the drag events, so each needs its own
            // handlers.
            foreach (Control c in Controls)
            {
                c.AllowDrop = true;
                c.DragEnter += FormDrag_DragEnter;
                c.DragDrop += FormDrag_DragDrop;
                c.DragLeave += FormDrag_DragLeave;
            }
            DragEnter += FormDrag_DragEnter;
            DragDrop += FormDrag_DragDrop;
            // Leaving the form itself closes it at once.
            DragLeave += (s, e) => Close();
        }

        private void FormDrag_DragEnter(object sender, DragEventArgs e)
        {
            Over = true;
            e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        /// <summary>
        /// The labels fill the cover: leaving one closes it, unless the drag enters the other.
        /// </summary>
        private void FormDrag_DragLeave(object sender, System.EventArgs e)
        {
            Over = false;
            // The close is queued: if the drag has moved onto the other label, its DragEnter sets
            // Over again first and the cover stays.
            BeginInvoke((MethodInvoker)delegate { if (!Over) Close(); });
        }

        private void FormDrag_DragDrop(object sender, DragEventArgs e)
        {
            // Read before Close, while the form still has its handle; the drop point comes in
            // screen coordinates.
            bool asSource = PointToClient(new Point(e.X, e.Y)).X < Split;
            Close();
            Editor.ReadLang(e, asSource);
        }
    }
}
