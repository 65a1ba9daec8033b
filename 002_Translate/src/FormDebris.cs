using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Translate
{
    /// <summary>
    /// Lists the translated texts whose ids the source lacks, so they can be copied.
    /// </summary>
    public class FormDebris : Form
    {
        /// <summary>
        /// Show the debris at location.
        /// </summary>
        public FormDebris(Point location, List<RowData> debris, Font font)
        {
            StringBuilder sb = new StringBuilder();
            foreach (RowData rd in debris)
            {
                sb.AppendLine(rd.IsSectionTitle ? "[" + rd.To + "]" : rd.To);
            }
            Text = "Texts not in the source";
            StartPosition = FormStartPosition.Manual;
            Location = location;
            Size = new Size(500, 400);
            Controls.Add(new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, BackColor = Color.White, Font = font, Text = sb.ToString() });
        }
    }
}
