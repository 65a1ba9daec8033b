using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace PELRIMEX.Com
{
    /// <summary>
    /// Adds snapping to working-area edges while moving, pinning to one edge after a resize, and
    /// dragging from any control through DoSnap.
    /// </summary>
    public class SnapForm : SafeForm
    {
        [DllImport("user32.dll")]
        static extern IntPtr SendMessage(IntPtr hWnd, Int32 Msg, IntPtr wParam, IntPtr lParam);
        [DllImportAttribute("user32.dll")]
        static extern bool ReleaseCapture();
        private const int WM_NCLBUTTONDOWN = 0xA1;
        private const int HT_CAPTION = 0x2;
        private PinMode _Pin;

        public bool SnapToEdges = false;
        /// <summary>
        /// Set by the caller. When it is true and Border is on, BorderWidth is nonzero.
        /// </summary>
        public bool Win10;

        public SnapForm()
        {
            LocationChanged += SnapForm_LocationChanged;
            ResizeEnd += SnapForm_ResizeEnd;
        }

        public PinMode Pin
        {
            get
            {
                return _Pin;
            }

            set
            {
                _Pin = value;
            }
        }

        private void SnapForm_LocationChanged(object sender, EventArgs e)
        {
            if (SnapToEdges)
            {
                if (!Fullscreen)
                {
                    Rectangle r = Screen.GetWorkingArea(this);

                    // Widens the area by BorderWidth on both sides and extends it downwards, so
                    // the visible frame meets the edge rather than the outer border.
                    r.X = r.X - BorderWidth;
                    r.Size = new Size(r.Width + BorderWidth * 2, r.Height + BorderWidth);

                    // Snapping applies only when the form is more than 20 pixels smaller than the
                    // area in both directions.
                    if ((this.Width < r.Width - 20) && (this.Height < r.Height - 20))
                    {
                        // Snaps from 10 px outside to 15 px inside the left edge. With r.Left 0,
                        // an X of 12 snaps to 0 and an X of 20 does not. The top edge uses 10 px
                        // either side.
                        if (Location.X < r.Left + 15)
                        {
                            if (Location.X > r.Left - 10)
                                Location = new Point(r.Left, Location.Y);
                        }
                        if (Location.Y < r.Top + 10)
                        {
                            if (Location.Y > r.Top - 10)
                                Location = new Point(Location.X, r.Top);
                        }

                        // The X at which the form's right edge meets r.Right.
                        int right = r.Right - this.Width;

                        if (Location.X > right - 15)
                        {
                            if (Location.X < right + 10)
                                Location = new Point(right, Location.Y);
                        }

                        int bottom = r.Bottom - this.Height;

                        if (Location.Y > bottom - 15)
                        {
                            if (Location.Y < bottom + 10)
                                Location = new Point(Location.X, bottom);
                        }
                    }
                }
            }
        }

        private int BorderWidth
        {
            get
            {
                if (Win10 && Border)
                    return (this.Width - ClientSize.Width) / 2 - 1;

                return 0;
            }
        }

        private void SnapForm_ResizeEnd(object sender, EventArgs e)
        {
            PinForm();
        }

        public void PinForm()
        {
            // No pinning while fullscreen or maximized.
            if (Fullscreen || Maximized) return;

            Rectangle r = Screen.GetWorkingArea(this);

            // Any other Pin value leaves the location unchanged.
            switch (_Pin)
            {
                case PinMode.Top:
                    Location = new Point(Location.X, r.Y);
                    break;
                case PinMode.Bottom:
                    Location = new Point(Location.X, r.Bottom - this.Height + BorderWidth);
                    break;
                case PinMode.Left:
                    Location = new Point(r.X - BorderWidth, Location.Y);
                    break;
                case PinMode.Right:
                    Location = new Point(r.Right - this.Width + BorderWidth, Location.Y);
                    break;
            }
        }

        public void DoSnap(MouseEventArgs e)
        {
             if (!Fullscreen)
             {
                 if (e.Button == MouseButtons.Left)
                 {
                     // Releasing capture and sending a caption left-button-down makes Windows
                     // start a normal window drag, so a mouse-down on any control can move the
                     // form.
                     ReleaseCapture();
                     SendMessage(this.Handle, WM_NCLBUTTONDOWN, (IntPtr)HT_CAPTION, IntPtr.Zero);
                 }
             }
        }
    }
}
