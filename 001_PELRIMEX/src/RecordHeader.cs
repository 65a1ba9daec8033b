using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct RecordHeader
{
    public int Tag;
    public ulong Position;
    public ulong Length;
}
