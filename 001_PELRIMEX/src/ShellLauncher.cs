using System.Runtime.InteropServices;

public sealed class ShellLauncher
{
    [DllImport("shell32.dll", CharSet = CharSet.Auto)]
    private static extern bool ShellExecuteEx(ref ShellInterop.ShellExecuteInfo lpExecInfo);

    public static bool Execute(string file, string parameters)
    {
        ShellInterop.ShellExecuteInfo lpExecInfo = new ShellInterop.ShellExecuteInfo();
        // The shell checks Size against its own structure, so it is set first.
        lpExecInfo.Size = Marshal.SizeOf(lpExecInfo);
        // An empty verb leaves the choice of action to the shell.
        lpExecInfo.Verb = "";
        // Parameters stays null when none are given.
        if (!string.IsNullOrEmpty(parameters))
        {
            lpExecInfo.Parameters = parameters;
        }
        lpExecInfo.File = file;
        lpExecInfo.Show = 5;
        lpExecInfo.Mask = 12u;
        return ShellExecuteEx(ref lpExecInfo);
    }
}
