using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace PELRIMEX
{
    /// <summary>
    /// Translates the program's English texts through the language files (format 3) that Translate writes.
    /// </summary>
    public static class Trans
    {
        /// <summary>
        /// Ids of the English texts, from the English base.
        /// </summary>
        private static readonly Dictionary<string, int> Ids = new Dictionary<string, int>();

        /// <summary>
        /// Texts of the chosen language by id; empty for English.
        /// </summary>
        private static readonly Dictionary<int, string> Texts = new Dictionary<int, string>();

        /// <summary>
        /// The folder of the language files beside the exe.
        /// </summary>
        private static string Folder
        {
            get { return Application.StartupPath + Path.DirectorySeparatorChar + "Data" + Path.DirectorySeparatorChar + "Languages" + Path.DirectorySeparatorChar; }
        }

        /// <summary>
        /// Chooses the language of Data/Languages/name.lang, or English for an empty name.
        /// </summary>
        /// <param name="name">Language file name without extension.</param>
        /// <param name="showErrors">Whether to show the error message or not.</param>
        /// <returns>False when the file cannot be read; English is used then.</returns>
        public static bool Init(string name, bool showErrors)
        {
            Texts.Clear();
            if (name.Length == 0)
                return true;
            try
            {
                if (Ids.Count == 0)
                {
                    foreach (KeyValuePair<int, string> text in Read(Folder + "English.dat"))
                        Ids[text.Value] = text.Key;
                }
                foreach (KeyValuePair<int, string> text in Read(Folder + name + ".lang"))
                    Texts[text.Key] = text.Value;
                return true;
            }
            catch (Exception OtherException)
            {
                Texts.Clear();
                if (showErrors)
                    MessageBox.Show(OtherException.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Gets the chosen language's text of an English text, else the English text itself.
        /// </summary>
        public static string Get(string text)
        {
            int id;
            string translated;
            if (Ids.TryGetValue(text, out id) && Texts.TryGetValue(id, out translated))
                return translated;
            return text;
        }

        /// <summary>
        /// Translates the Text of a control.
        /// </summary>
        public static void Set(Control control)
        {
            control.Text = Get(control.Text);
        }

        /// <summary>
        /// Translates the Text of each control.
        /// </summary>
        public static void Set(Control[] controls)
        {
            foreach (Control control in controls)
                Set(control);
        }

        /// <summary>
        /// Translates each listed word inside the text of a box.
        /// </summary>
        public static void Set(RichTextBox box, string[] words)
        {
            string text = box.Text;
            foreach (string word in words)
                text = text.Replace(word, Get(word));
            box.Text = text;
        }

        /// <summary>
        /// Reads the texts (not the section titles) of a format 3 file with their ids.
        /// </summary>
        private static List<KeyValuePair<int, string>> Read(string path)
        {
            List<KeyValuePair<int, string>> texts = new List<KeyValuePair<int, string>>();
            using (BinaryReader r = new BinaryReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read)))
            {
                if (r.ReadByte() != 3)
                    throw new InvalidDataException(path + Environment.NewLine + "File format unknown.");
                Encoding enc = Encoding.GetEncoding(r.ReadInt32());
                for (int i = 0; i < 3; i++)
                    r.ReadBytes(r.ReadByte() + 1);
                int lastSectionID = r.ReadUInt16();
                int idSize = r.ReadByte();
                ReadID(r, idSize);
                while (r.BaseStream.Position < r.BaseStream.Length)
                {
                    if (lastSectionID > 255)
                        r.ReadUInt16();
                    else r.ReadByte();
                    r.ReadBytes(r.ReadByte() + 1);
                    int items = r.ReadByte();
                    for (int k = 0; k < items; k++)
                    {
                        int id = ReadID(r, idSize);
                        int length = r.ReadByte();
                        if (length == 0)
                            length = r.ReadUInt16() + 1;
                        byte[] bytes = r.ReadBytes(length);
                        if (bytes.Length < length)
                            throw new EndOfStreamException(path);
                        texts.Add(new KeyValuePair<int, string>(id, enc.GetString(bytes)));
                    }
                }
            }
            return texts;
        }

        /// <summary>
        /// Reads a text id of the size given in the header: 0 byte, 1 UInt16, 2 Int32.
        /// </summary>
        private static int ReadID(BinaryReader r, int idSize)
        {
            switch (idSize)
            {
                case 0: return r.ReadByte();
                case 1: return r.ReadUInt16();
                default: return r.ReadInt32();
            }
        }
    }
}
