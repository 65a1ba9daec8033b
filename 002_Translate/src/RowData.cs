namespace Translate
{
    /// <summary>
    /// One row of the grid: a section title or a text, with its id, source and translation.
    /// </summary>
    public class RowData
    {
        /// <summary>
        /// Last given section id.
        /// </summary>
        public static int SectionID;

        /// <summary>
        /// Last given text id.
        /// </summary>
        public static int TextID;

        /// <summary>
        /// Id of the last added section.
        /// </summary>
        public static int LastSectionID;

        /// <summary>
        /// Id of the last added text.
        /// </summary>
        public static int LastTextID;

        /// <summary>
        /// Section or text id.
        /// </summary>
        public int ID;

        /// <summary>
        /// Text to translate.
        /// </summary>
        public string From = string.Empty;

        /// <summary>
        /// Translated text.
        /// </summary>
        public string To = string.Empty;

        /// <summary>
        /// Flag to indicate a section title.
        /// </summary>
        public bool IsSectionTitle;

        /// <summary>
        /// The id.
        /// </summary>
        public override string ToString()
        {
            return ID.ToString();
        }
    }
}
