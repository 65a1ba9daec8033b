using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
public struct RecordHeader
{
    public int Tag;
    public ulong Position;
    public ulong Length;
}
