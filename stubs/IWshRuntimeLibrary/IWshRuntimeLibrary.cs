// Stand-in for Interop.IWshRuntimeLibrary, the interop assembly of Windows Script Host,
// which this machine lacks. A shortcut is a text file holding its target path.
using System.IO;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string TargetPath { get; set; }

        void Save();
    }

    public class WshShellClass
    {
        /// <summary>
        /// Opens the shortcut at path; it is empty when no file is there.
        /// </summary>
        public object CreateShortcut(string path)
        {
            return new WshShortcut(path);
        }
    }

    internal class WshShortcut : IWshShortcut
    {
        private readonly string path;

        public WshShortcut(string path)
        {
            this.path = path;
            TargetPath = File.Exists(path) ? File.ReadAllText(path) : string.Empty;
        }

        public string TargetPath { get; set; }

        public void Save()
        {
            File.WriteAllText(path, TargetPath);
        }
    }
}
