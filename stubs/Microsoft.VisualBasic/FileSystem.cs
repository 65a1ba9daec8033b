// Stand-in for the framework's Microsoft.VisualBasic, which Debian's Mono does not have:
// the one member the viewer calls. The recycle bin is the desktop's trash folder (freedesktop.org).
using System;
using System.IO;

namespace Microsoft.VisualBasic.FileIO
{
    public enum UIOption
    {
        OnlyErrorDialogs = 2,
        AllDialogs = 3
    }

    public enum RecycleOption
    {
        DeletePermanently = 2,
        SendToRecycleBin = 3
    }

    public enum UICancelOption
    {
        DoNothing = 2,
        ThrowException = 3
    }

    public static class FileSystem
    {
        public static void DeleteFile(string file, UIOption showUI, RecycleOption recycle, UICancelOption onUserCancel)
        {
            if (recycle == RecycleOption.DeletePermanently)
            {
                File.Delete(file);
                return;
            }
            string trash = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Trash");
            string name = Path.GetFileName(file);
            Directory.CreateDirectory(Path.Combine(trash, "files"));
            Directory.CreateDirectory(Path.Combine(trash, "info"));
            for (int number = 2; File.Exists(Path.Combine(trash, "files", name)); number++)
            {
                name = Path.GetFileNameWithoutExtension(file) + "." + number + Path.GetExtension(file);
            }
            File.WriteAllText(Path.Combine(trash, "info", name + ".trashinfo"),
                "[Trash Info]\nPath=" + Path.GetFullPath(file) + "\nDeletionDate=" + DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss") + "\n");
            File.Move(file, Path.Combine(trash, "files", name));
        }
    }
}
