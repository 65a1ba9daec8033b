using Microsoft.VisualBasic;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using VB = Microsoft.VisualBasic;
public delegate void DockSizeHandler(object sender, ItemEventArgs e);
