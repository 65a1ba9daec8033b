using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Reaches a window's private parts and answers the dialogs it shows.
    /// </summary>
    static class Ui
    {
        /// <summary>
        /// Static is included so that a Type can be passed to reach static members.
        /// </summary>
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Get<T>(object o, string name)
        {
            Type t = o as Type ?? o.GetType();
            // Private members of a base class are not returned for a derived type, so each level
            // is searched in turn, the most derived first.
            for (; t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, All);
                // A field wins over a property of the same name on the same level. A value of
                // another type throws InvalidCastException.
                if (f != null) return (T)f.GetValue(o is Type ? null : o);
                PropertyInfo p = t.GetProperty(name, All);
                if (p != null) return (T)p.GetValue(o is Type ? null : o);
            }
            throw new MissingMemberException(name);
        }

        public static void Set(object o, string name, object value)
        {
            Type t = o as Type ?? o.GetType();
            for (; t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, All);
                if (f != null) { f.SetValue(o is Type ? null : o, value); return; }
                PropertyInfo p = t.GetProperty(name, All);
                if (p != null) { p.SetValue(o is Type ? null : o, value); return; }
            }
            throw new MissingMemberException(name);
        }

        public static object Call(object o, string name, params object[] args)
        {
            Type t = o as Type ?? o.GetType();
            for (; t != null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(All))
                {
                    // Only the name and the number of parameters pick the method; of two overloads
                    // with the same count, the first listed is called. An exception thrown inside
                    // comes out wrapped in TargetInvocationException.
                    if (m.Name == name && m.GetParameters().Length == args.Length)
                        return m.Invoke(o is Type ? null : o, args);
                }
            }
            throw new MissingMethodException(name);
        }

        /// <summary>
        /// Runs act; each modal window it opens is closed with answer (OK through its accept button). Returns the windows' titles.
        /// </summary>
        public static string Answer(DialogResult answer, Action act)
        {
            return Answer(f =>
            {
                // OK goes through the dialog's own accept or "OK" button so that its click
                // handling runs. Any other answer is set on DialogResult, which closes a modal
                // form.
                Button ok = answer == DialogResult.OK ? f.AcceptButton as Button ?? Find<Button>(f, b => b.Text == "OK") : null;
                if (ok != null)
                    ok.PerformClick();
                else
                    f.DialogResult = answer;
            }, act);
        }

        /// <summary>
        /// Runs act; each modal window it opens is handed to answer. Returns the windows' titles.
        /// </summary>
        public static string Answer(Action<Form> answer, Action act)
        {
            StringBuilder seen = new StringBuilder();
            // A Forms timer ticks on this thread, from the message loop a modal window runs, so
            // ticks arrive while act is blocked in ShowDialog. A call that opens no modal window
            // returns "".
            using (Timer timer = new Timer { Interval = 300 })
            {
                timer.Tick += (s, e) =>
                {
                    // The newest modal window is the one on top. A window the answer leaves open
                    // is seen and recorded again at the next tick.
                    Form f = Application.OpenForms.Cast<Form>().LastOrDefault(o => o.Modal);
                    if (f != null)
                    {
                        seen.Append(f.Text).Append('|');
                        answer(f);
                    }
                };
                timer.Start();
                act();
            }
            return seen.ToString();
        }

        /// <summary>
        /// The first control of type T below parent that matches.
        /// </summary>
        public static T Find<T>(Control parent, Func<T, bool> match) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                // Depth first: a control is tested before its children.
                T found = c as T != null && match((T)c) ? (T)c : Find(c, match);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>
        /// A drop of path, as the system hands it to a window.
        /// </summary>
        public static DragEventArgs Drop(string path)
        {
            return new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { path }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
        }

        public static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    

        /// <summary>
        /// A format-3 file: sections of (id, title, texts of (id, text)).
        /// </summary>
        public static string WriteLang(string path, string culture, string name, string author, params Tuple<int, string, Tuple<int, string>[]>[] sections)
        {
            Encoding enc = Encoding.UTF8;
            using (BinaryWriter bw = new BinaryWriter(File.Create(path)))
            {
                // Layout: version byte 3, code page, three header strings, highest section id, a
                // zero byte, highest text id, then the sections.
                bw.Write((byte)3);
                bw.Write(enc.CodePage);
                foreach (string s in new[] { culture, name, author })
                {
                    // Header and title lengths are stored as one less than the byte count: "Menu"
                    // writes 3.
                    bw.Write((byte)(enc.GetByteCount(s) - 1));
                    bw.Write(enc.GetBytes(s));
                }
                // Max throws when there are no sections or no texts.
                bw.Write((ushort)sections.Max(s => s.Item1));
                bw.Write((byte)0);
                bw.Write((byte)sections.SelectMany(s => s.Item3).Max(t => t.Item1));
                foreach (var s in sections)
                {
                    // Ids above 255 wrap in the byte cast.
                    bw.Write((byte)s.Item1);
                    bw.Write((byte)(enc.GetByteCount(s.Item2) - 1));
                    bw.Write(enc.GetBytes(s.Item2));
                    bw.Write((byte)s.Item3.Length);
                    foreach (var t in s.Item3)
                    {
                        bw.Write((byte)t.Item1);
                        // Text lengths are stored as the byte count itself, with no minus one:
                        // "Open" writes 4.
                        bw.Write((byte)enc.GetByteCount(t.Item2));
                        bw.Write(enc.GetBytes(t.Item2));
                    }
                }
            }
            return path;
        }

        public static Tuple<int, string, Tuple<int, string>[]> Section(int id, string title, params Tuple<int, string>[] texts)
        {
            return Tuple.Create(id, title, texts);
        }
    }
}
