using Microsoft.VisualBasic;
using System.Windows.Forms;
using VB = Microsoft.VisualBasic;
public enum DockSide {
    // Fields
    Bottom   = 4,
    Left     = 1,
    None     = 0,
    Right    = 2,
    Top      = 3
}
