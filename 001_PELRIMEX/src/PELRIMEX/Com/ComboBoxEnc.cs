using System;
using System.Text;
using System.Windows.Forms;

namespace PELRIMEX.Com
{
    /// <summary>
    /// Represents the method that handles the EncodingChanged event.
    /// </summary>
    public delegate void EncodingChangedEventHandler(object sender, EncodingChangedEventArgs e);

    /// <summary>
    /// Provides the encoding picked by the user.
    /// </summary>
    public class EncodingChangedEventArgs : EventArgs
    {
        public readonly Encoding Encoding;

        public EncodingChangedEventArgs(Encoding encoding)
        {
            Encoding = encoding;
        }
    }

    /// <summary>
    /// A ComboBox of the system's encodings.
    /// </summary>
    public class ComboBoxEnc : ComboBox
    {
        /// <summary>
        /// Occurs when the user picks another encoding.
        /// </summary>
        public event EncodingChangedEventHandler EncodingChanged;

        /// <summary>
        /// One encoding in the list.
        /// </summary>
        private sealed class EncodingItem
        {
            public readonly EncodingInfo Info;

            public EncodingItem(EncodingInfo info)
            {
                Info = info;
            }

            public override string ToString()
            {
                return Info.Name + " (" + Info.CodePage + ")";
            }
        }

        /// <summary>
        /// Fills the list with the system's encodings and selects encoding.
        /// </summary>
        public void Init(Encoding encoding)
        {
            Items.Clear();
            foreach (EncodingInfo ei in Encoding.GetEncodings())
            {
                Items.Add(new EncodingItem(ei));
            }
            SelectedEncoding = encoding;
        }

        /// <summary>
        /// Gets or sets the selected encoding.
        /// </summary>
        public Encoding SelectedEncoding
        {
            get { return SelectedItem == null ? null : ((EncodingItem)SelectedItem).Info.GetEncoding(); }
            set
            {
                foreach (EncodingItem item in Items)
                {
                    if (item.Info.CodePage == value.CodePage)
                    {
                        SelectedItem = item;
                        return;
                    }
                }
            }
        }

        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            base.OnSelectionChangeCommitted(e);
            if (EncodingChanged != null)
            {
                EncodingChanged(this, new EncodingChangedEventArgs(SelectedEncoding));
            }
        }
    }
}
