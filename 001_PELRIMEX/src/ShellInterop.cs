using System;
using System.Runtime.InteropServices;

public sealed class ShellInterop
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct ShellExecuteInfo
    {
        public int Size;

        public uint Mask;

        public IntPtr Hwnd;

        [MarshalAs(UnmanagedType.LPTStr)]
        public string Verb;

        [MarshalAs(UnmanagedType.LPTStr)]
        public string File;

        [MarshalAs(UnmanagedType.LPTStr)]
        public string Parameters;

        [MarshalAs(UnmanagedType.LPTStr)]
        public string Directory;

        public int Show;

        public IntPtr InstApp;

        public IntPtr IdList;

        [MarshalAs(UnmanagedType.LPTStr)]
        public string ClassName;

        public IntPtr KeyClass;

        public uint HotKey;

        public IntPtr Icon;

        public IntPtr Process;
    }
}
