using System;
using System.Drawing;
using System.Windows.Forms;

namespace PELRIMEX.Com
{
    /// <summary>
    /// This Class represent a Form that prevent this Bugs: form's moving with dragging force &
    /// resizing by moving the that and this force that child controls can Taken the form.
    /// </summary>
    public class SafeForm : Form
    {
        /// <summary>
        /// Last client size seen in normal, non-fullscreen state. Leaving fullscreen restores it.
        /// </summary>
        private Size _SafeClientSize;
        /// <summary>
        /// Last desktop location seen in normal, non-fullscreen state. Leaving fullscreen restores
        /// it.
        /// </summary>
        private Point _SafeLocation;
        /// <summary>
        /// Updated by the timer tick after a resize, not at the moment WindowState changes.
        /// </summary>
        private bool _Maximized;
        private bool _Fullscreen;
        private bool _Border = true;
        private bool _TitleBar = true;
        private string _Title = string.Empty;
        /// <summary>
        /// Provides fair update of form title bar enable feature that set title bar visibility by IsTitleBarEnable Property.
        /// </summary>
        private readonly Timer TimerSizeChanged = new Timer();

        /// <summary>
        /// Provides some needed features, Should call when override contructor.
        /// </summary>
        public SafeForm()
        {
            // Manual placement, so the location the form is given is kept rather than chosen by
            // Windows.
            StartPosition = FormStartPosition.Manual;

            // SafeLocation gets updated when the user is finished with dragging.
            LocationChanged += SafeForm_LocationChanged;
            Resize  += SafeForm_Resize;

            // By enabling Timer listening Tick, we will provide fair update of
            // form title bar enable feature that set title bar visibility by IsTitleBarEnable Property.
            TimerSizeChanged.Interval = 100;
            // Resize only enables the timer, and the tick disables it again. A burst of Resize
            // events within one 100 ms interval is therefore handled by a single tick.
            TimerSizeChanged.Tick += TimerSizeChanged_Tick;
        }

        /// <summary>
        /// Applies title, control box and border state once the resize has settled, and records
        /// whether the form ended up maximized.
        /// </summary>
        private void TimerSizeChanged_Tick(object sender, EventArgs e)
        {
            if(_TitleBar)
            this.Text = _Title;
            else this.Text = string.Empty;

            // SafeClientSize gets updated when the form is in normal state and not in fullscreen.
            if ((WindowState == FormWindowState.Normal) && (!_Fullscreen))
            {
                _SafeClientSize = ClientSize;
                ControlBox = _TitleBar;

                if(_Border)
                {
                    // Border on means Sizable with no padding; border off means None with 1 pixel
                    // padding. Border and Fullscreen use the same pairing, so keep all three in
                    // step.
                    this.FormBorderStyle = FormBorderStyle.Sizable;
                    this.Padding = new Padding(0);
                }
                else
                {
                    this.FormBorderStyle = FormBorderStyle.None;
                    this.Padding = new Padding(1);
                }
            }

            // Here we should set if the form is back from Mximization or from Fullscreen.
            // Use a timer will better do the job because it's moment won't be needed, Until the form gets processed.
            _Maximized = (WindowState == FormWindowState.Maximized);

            // Disable Timer to save CPU usage.
            TimerSizeChanged.Enabled = false;
        }

        /// <summary>
        /// Sets the default form's title.
        /// </summary>
        public void SetTitle(string text)
        {
            _Title = text;

            if (_TitleBar)
            {
                this.Text = text;
            }
            else this.Text = string.Empty;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the form is in fullscreen or not.
        /// </summary>
        public bool Fullscreen
        {
            get
            {
                return _Fullscreen;
            }
            set
            {
                // Leaves maximized state first, so the bounds set below apply to a normal window.
                if(_Maximized)
                {
                    this.Maximized = false;
                }
                // Assignment, not comparison: stores value and branches on it.
                if(_Fullscreen = value)
                {
                    // The style is changed only when a border is on; without one it is already
                    // None.
                    if(_Border)
                        FormBorderStyle = FormBorderStyle.None;
                    this.Padding = new Padding(0);
                    // Covers the whole screen that contains the form, including the area outside
                    // the working area.
                    this.Bounds = Screen.GetBounds(this);
                }
                else
                {
                    // Restores the size and location saved before entering fullscreen. With no
                    // border the style was never changed, so only the padding is reset.
                    ClientSize = _SafeClientSize;
                    if (_Border)
                    {
                        FormBorderStyle = FormBorderStyle.Sizable;
                        this.Padding = new Padding(0);
                    }
                    else
                    {
                        
                        this.Padding = new Padding(1);
                    }
                    DesktopLocation = _SafeLocation;
                }
            }
        }

        /// <summary>
        /// Gets or sets the form title bar on or off.
        /// </summary>
        public bool TitleBar
        {
            get
            {
                return _TitleBar;
            }
            set
            {
                // Assignment, not comparison: stores value and branches on it.
                if (_TitleBar = value)
                {
                    this.Text = _Title;
                }
                else this.Text = string.Empty;

                // Outside normal, non-fullscreen state only the flag is stored. The control box is
                // updated by the next tick that finds the form normal.
                if ((WindowState == FormWindowState.Normal) && (!_Fullscreen))
                ControlBox = _TitleBar;
            }
        }

        /// <summary>
        /// Gets or sets if form have border.
        /// </summary>
        public bool Border
        {
            get
            {
                return _Border;
            }
            set
            {
                _Border = value;

                // Outside normal, non-fullscreen state the value is only stored. The timer tick or
                // the Fullscreen setter applies it later.
                if ((WindowState == FormWindowState.Normal) && (!_Fullscreen))
                {
                    if (_Border)
                    {
                        FormBorderStyle = FormBorderStyle.Sizable;
                        this.Padding = new Padding(0);
                    }
                    else
                    {
                        FormBorderStyle = FormBorderStyle.None;
                        this.Padding = new Padding(1);
                    }
                }
            }
        }

         /// <summary>
        ///Gets or sets the client size of the form is chagner from user when perform resizing.
        /// </summary>
        public Size SafeClientSize
        {
            get
            {
                return _SafeClientSize;
            }
            set
            {
                // Sets both the saved size and the live client size.
                ClientSize = _SafeClientSize = value;
            }
        }

        /// <summary>
        ///Gets or sets the Location of the form is chagner from user when perform moving with force.
        /// </summary>
        public Point SafeLocation
        {
            get
            {
                return _SafeLocation;
            }
            set
            {
                DesktopLocation = _SafeLocation = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the form is maximized or not.
        /// </summary>
        public bool Maximized
        {
            get
            {
                return _Maximized;
            }
            set
            {
                // Ignored while fullscreen, and the stored flag stays as it was.
                if (!_Fullscreen)
                {
                    if (_Maximized = value)
                        WindowState = FormWindowState.Maximized;
                    else WindowState = FormWindowState.Normal;
                }
            }
        }

        /// <summary>
        /// Maximized or fullscreen positions are never saved, so they cannot overwrite the restore
        /// point.
        /// </summary>
        private void SafeForm_LocationChanged(object sender, EventArgs e)
        {
            if ((WindowState == FormWindowState.Normal) && (!_Fullscreen))
                _SafeLocation = DesktopLocation;
        }

        private void SafeForm_Resize(object sender, EventArgs e)
        {
            TimerSizeChanged.Enabled = true;
        }
    }
}
