using System;

namespace PELRIMEX.Compare
{
	/// <summary>
    /// Provides information about a picture file.
    /// </summary>
    public sealed class PictureInfo
    {
        /// <summary>
        /// Plain holder for the values the comparers sort on. Name is the tie-breaker for every
        /// comparer, and Type is compared ignoring case.
        /// </summary>
        private string _Name;
        private string _Type;
        private string _Path;
        /// <summary>
        /// Compared only as a plain number by the size comparers.
        /// </summary>
        private long _Size;
        /// <summary>
        /// The single date used by both the Date and DateTaken comparers.
        /// </summary>
        private DateTime _Date;

        /// <summary>
        /// Gets or sets the name of file.
        /// </summary>
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }

        /// <summary>
        /// Gets or sets the type of file.
        /// </summary>
        public string Type
        {
            get
            {
                return _Type;
            }
            set
            {
                _Type = value;
            }
        }

        /// <summary>
        /// Gets or sets the path to file.
        /// </summary>
        public string Path
        {
            get
            {
                return _Path;
            }
            set
            {
                _Path = value;
            }
        }

        /// <summary>
        /// Gets or sets the size of file.
        /// </summary>
        public long Size
        {
            get
            {
                return _Size;
            }
            set
            {
                _Size = value;
            }
        }

        /// <summary>
        /// Gets or sets the date taken of file.
        /// </summary>
        public DateTime Date
        {
            get
            {
                return _Date;
            }
            set
            {
                _Date = value;
            }
        }
    }
}
