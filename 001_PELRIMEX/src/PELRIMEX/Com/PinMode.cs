using System.Timers;
using System.Windows.Forms;
using Microsoft.VisualBasic.ApplicationServices;

namespace PELRIMEX.Com {
public enum PinMode { None, Left, Right, Top, Bottom }

}
