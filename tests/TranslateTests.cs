using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Translate;
using Xunit;

namespace Tests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test gets its own folder. Dispose closes
    /// every window the test left open and then deletes the folder.
    /// </summary>
    public class TranslateTests : IDisposable
    {
        readonly string Dir = Ui.TempDir();
        FormLang Form;

        public void Dispose()
        {
            // ToList takes a copy first, because a disposed form leaves Application.OpenForms
            // while the loop is walking it.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
            Directory.Delete(Dir, true);
        }

        /// <summary>
        /// The editor as started with mode as its first argument ("" for none).
        /// </summary>
        FormLang Start(string mode = "")
        {
            // Args is static and the constructor reads its mode from index 1. The finally puts the
            // old value back even if the constructor throws, so the next test starts unchanged.
            // Args needs at least two entries.
            string[] args = Ui.Get<string[]>(typeof(FormLang), "Args");
            string first = args[1];
            args[1] = mode;
            try { Form = new FormLang(); }
            finally { args[1] = first; }
            Form.Show();
            // Lets the shown form handle its pending events before a test reads its controls.
            Application.DoEvents();
            return Form;
        }

        string Write(string name, string author, params Tuple<int, string, Tuple<int, string>[]>[] sections)
        {
            // Every file written here has "English" and "en-US" in its header; only the author and
            // the sections differ.
            return Ui.WriteLang(Path.Combine(Dir, name), "English", "en-US", author, sections);
        }

        static Tuple<int, string, Tuple<int, string>[]> Section(int id, string title, params Tuple<int, string>[] texts)
        {
            return Ui.Section(id, title, texts);
        }

        static Tuple<int, string> Text(int id, string text)
        {
            return Tuple.Create(id, text);
        }

        string Source()
        {
            // Two sections and three texts make five rows: title, text, text, title, text.
            return Write("base.dat", "me", Section(1, "Menu", Text(1, "Open"), Text(2, "Close")), Section(2, "About", Text(3, "Version")));
        }

        DataGridView Grid { get { return Ui.Get<DataGridView>(Form, "gridLang"); } }

        string[] Column(int c)
        {
            return Grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[c].Value).ToArray();
        }

        /// <summary>
        /// Types text into the translation box of row.
        /// </summary>
        void Type(int row, string text)
        {
            // The current cell picks the row, and focus plus DoEvents bind the box to that row, so
            // the text set below lands there.
            Grid.CurrentCell = Grid.Rows[row].Cells[0];
            TextBox to = Ui.Get<TextBox>(Form, "tboxTo");
            to.Focus();
            Application.DoEvents();
            to.Text = text;
        }

        [Fact]
        public void StartOpensTheEditorWithTheDefaultEncoding()
        {
            Start();
            Assert.True(Form.Visible);
            Assert.Equal("TorteZo Translate", Form.Text);
            Assert.Equal(Encoding.Default.CodePage, Ui.Get<PELRIMEX.Com.ComboBoxEnc>(Form, "cboxEnc").SelectedEncoding.CodePage);
            Assert.NotEmpty(Ui.Get<ComboBox>(Form, "cboxCulture").Items);
        }

        [Fact]
        public void DroppingASourceFillsTheLeftColumn()
        {
            Start().ReadLang(Ui.Drop(Source()), true);
            Assert.Equal(new[] { "Menu", "Open", "Close", "About", "Version" }, Column(0));
            Assert.True(Grid.Rows[0].Cells[0].Style.Font.Bold);
            Assert.Same(Ui.Get<DataGridViewCellStyle>(Form, "FromBoldStyle"), Grid.Rows[0].Cells[0].Style);
            // A drag over the window covers it; leaving one half for the other keeps the cover, leaving it closes it.
            Ui.Call(Form, "FormLang_DragEnter", Form, Ui.Drop(Source()));
            Form cover = Application.OpenForms.OfType<FormDrag>().Single();
            Ui.Call(cover.Controls[0], "OnDragLeave", EventArgs.Empty);
            Ui.Call(cover.Controls[1], "OnDragEnter", Ui.Drop(Source()));
            Application.DoEvents();
            Assert.False(cover.IsDisposed);
            Ui.Call(cover.Controls[1], "OnDragLeave", EventArgs.Empty);
            Application.DoEvents();
            Assert.True(cover.IsDisposed);
        }

        [Fact]
        public void DroppingATranslationMatchesIdsAndShowsDebris()
        {
            Start().ReadLang(Ui.Drop(Source()), true);
            // Ids are matched, not positions: text 2 fills row 2 and section 1 fills row 0. Text
            // 9, absent from the source, goes only to the debris window.
            Form.ReadLang(Ui.Drop(Write("de-DE.lang", "Hans", Section(1, "Menü", Text(2, "Schließen"), Text(9, "Verloren")))), false);
            Assert.Equal(new[] { "Menü", "", "Schließen", "", "" }, Column(1));
            Assert.Equal("Hans", Ui.Get<TextBox>(Form, "tboxAuthor").Text);
            // The file name box takes the dropped name without ".lang".
            Assert.Equal("de-DE", Ui.Get<TextBox>(Form, "tboxFileName").Text);
            Form debris = Application.OpenForms.OfType<FormDebris>().Single();
            Assert.Contains("Verloren", debris.Controls[0].Text);
            Assert.DoesNotContain("Schließen", debris.Controls[0].Text);
        }

        [Fact]
        public void EditingFollowsInTheGridAndMarksEmptyAndTooLongTexts()
        {
            Start().ReadLang(Ui.Drop(Source()), true);
            Type(1, "Öffnen");
            Assert.Equal("Öffnen", Grid.Rows[1].Cells[1].Value);
            Assert.Equal(Ui.Get<DataGridViewCellStyle>(Form, "ToStyle"), Grid.Rows[1].Cells[1].Style);
            Type(1, "");
            Assert.Equal(Ui.Get<DataGridViewCellStyle>(Form, "ToGreenStyle"), Grid.Rows[1].Cells[1].Style);
            // In UTF-8 these 200 characters take 400 bytes, more than a one-byte length in the
            // format WriteLang writes can count.
            Type(0, new string('ü', 200));
            Assert.Equal(Ui.Get<DataGridViewCellStyle>(Form, "ToBoldPinkStyle"), Grid.Rows[0].Cells[1].Style);
            // With no row selected, the translation box greys out.
            Grid.ClearSelection();
            Assert.Equal(System.Drawing.Color.WhiteSmoke, Ui.Get<TextBox>(Form, "tboxTo").BackColor);
        }

        [Fact]
        public void SavingWritesTheLangFileThatReadsBackTheSame()
        {
            string source = Source();
            Start().ReadLang(Ui.Drop(source), true);
            Type(0, "Menü");
            Type(2, "Schließen");
            Ui.Get<TextBox>(Form, "tboxFileName").Text = "de-DE";
            Ui.Get<TextBox>(Form, "tboxAuthor").Text = "by Hans";
            Ui.Get<Button>(Form, "btnSave").PerformClick();
            string saved = Path.Combine(Dir, "de-DE.lang");
            Assert.True(File.Exists(saved));
            Form.Dispose();

            Start().ReadLang(Ui.Drop(source), true);
            Form.ReadLang(Ui.Drop(saved), false);
            // The untranslated section title is saved with its source text; untranslated texts are
            // not saved at all.
            Assert.Equal(new[] { "Menü", "", "Schließen", "About", "" }, Column(1));
            Assert.Equal("by Hans", Ui.Get<TextBox>(Form, "tboxAuthor").Text);
            // No debris window opens: every id saved belongs to the source.
            Assert.Empty(Application.OpenForms.OfType<FormDebris>());
            // Saved back to the file it came from, without asking.
            Type(1, "Öffnen");
            Assert.Equal("", Ui.Answer(DialogResult.Cancel, Ui.Get<Button>(Form, "btnSave").PerformClick));
        }

        [Fact]
        public void SavingAsksBeforeOverwritingAndRefusesTextsTheEncodingCannotHold()
        {
            Start().ReadLang(Ui.Drop(Source()), true);
            Type(2, "Schließen");
            string other = Path.Combine(Dir, "xx-XX.lang");
            // With no file name typed, the save goes to xx-XX.lang beside the source, so this file
            // is in its way.
            File.WriteAllText(other, "other");
            Button save = Ui.Get<Button>(Form, "btnSave");
            // One window, answered Cancel: the existing file stays as it was.
            Assert.Equal("File already exists|", Ui.Answer(DialogResult.Cancel, save.PerformClick));
            Assert.Equal("other", File.ReadAllText(other));

            File.Delete(other);
            Ui.Get<PELRIMEX.Com.ComboBoxEnc>(Form, "cboxEnc").SelectedEncoding = Encoding.ASCII;
            // ASCII cannot hold "ß"; after the message, nothing is written.
            Assert.Equal("Text encoding mismatch|", Ui.Answer(DialogResult.OK, save.PerformClick));
            Assert.False(File.Exists(other));
        }

        [Fact]
        public void CultureEncodingAndFontChoices()
        {
            Start();
            ComboBox culture = Ui.Get<ComboBox>(Form, "cboxCulture");
            culture.SelectedItem = System.Globalization.CultureInfo.GetCultureInfo("de-DE").NativeName;
            // Setting SelectedItem from code does not raise SelectionChangeCommitted, so the
            // handler is called directly.
            Ui.Call(Form, "cboxCulture_SelectionChangeCommitted", culture, EventArgs.Empty);
            Assert.Equal("de-DE", Ui.Get<TextBox>(Form, "tboxCultureName").Text);

            PELRIMEX.Com.ComboBoxEnc enc = Ui.Get<PELRIMEX.Com.ComboBoxEnc>(Form, "cboxEnc");
            enc.SelectedEncoding = Encoding.Unicode;
            CheckBox def = Ui.Get<CheckBox>(Form, "checkEnc");
            def.Checked = true;
            // Setting Checked does not raise Click either. Checked locks the box on the default
            // encoding; unchecked brings back the choice made before.
            Ui.Call(Form, "checkEnc_Click", def, EventArgs.Empty);
            Assert.False(enc.Enabled);
            Assert.Equal(Encoding.Default.CodePage, enc.SelectedEncoding.CodePage);
            def.Checked = false;
            Ui.Call(Form, "checkEnc_Click", def, EventArgs.Empty);
            Assert.Equal(Encoding.Unicode.CodePage, enc.SelectedEncoding.CodePage);

            FontDialog to = Ui.Get<FontDialog>(Form, "diaTo");
            to.Font = new System.Drawing.Font(to.Font.FontFamily, 20);
            // OK makes the dialog hand over its font, which both the box and column 1 take.
            Ui.Answer(DialogResult.OK, () => Ui.Call(Form, "btnToFont_Click", null, EventArgs.Empty));
            Assert.Equal(20, Ui.Get<TextBox>(Form, "tboxTo").Font.Size);
            Assert.Equal(20, Grid.Columns[1].DefaultCellStyle.Font.Size);
        }

        [Fact]
        public void DevModeAddsMovesRemovesFindsDuplicatesAndSavesDat()
        {
            Start("DevMode");
            // Dev mode with no source starts with one section title and one text.
            Assert.Equal(2, Grid.Rows.Count);
            Type(1, "Open");
            Ui.Call(Form, "btnAdd_Click", null, EventArgs.Empty);
            Type(2, "Open");
            Grid.CurrentCell = Grid.Rows[0].Cells[0];
            // Starting from row 0, the search stops on the second "Open" in row 2.
            Ui.Answer(DialogResult.OK, () => Ui.Call(Form, "btnFindDuplicates_Click", null, EventArgs.Empty));
            Assert.Equal(2, Grid.CurrentCell.RowIndex);
            Type(2, "Close");
            // Ctrl+Up moves the current row up one place.
            Ui.Call(Form, "FormLang_KeyDown", Form, new KeyEventArgs(Keys.Control | Keys.Up));
            Assert.Equal(new[] { "Section title", "Close", "Open" }, Column(1));
            Ui.Call(Form, "btnAdd_Click", null, EventArgs.Empty);
            Assert.Equal(4, Grid.Rows.Count);
            // Remove takes the row just added, as the saved file shows.
            Ui.Call(Form, "btnRemove_Click", null, EventArgs.Empty);
            Assert.Equal(3, Grid.Rows.Count);
            // Keeps the .dat file in the test's folder.
            Ui.Set(Form, "SaveDir", Dir);
            Ui.Get<Button>(Form, "btnSave").PerformClick();
            Form.Dispose();

            Start().ReadLang(Ui.Drop(Path.Combine(Dir, "xx-XX.dat")), true);
            Assert.Equal(new[] { "Section title", "Close", "Open" }, Column(0));
        }

        [Fact]
        public void ResetModeRenumbersTheIds()
        {
            Start("PelriMexResetMode").ReadLang(Ui.Drop(Write("base.dat", "me", Section(4, "Menu", Text(7, "Open"), Text(9, "Close")))), true);
            Ui.Answer(DialogResult.OK, () => Ui.Call(Form, "btnResetPelriMex_Click", null, EventArgs.Empty));
            // After the reset, sections and texts are each numbered from 0: section 4 becomes 0,
            // and texts 7 and 9 become 0 and 1.
            Assert.Equal(new[] { 0, 0, 1 }, Ui.Get<System.Collections.Generic.List<RowData>>(Form, "Lang").Select(r => r.ID).ToArray());
        }
    }
}
