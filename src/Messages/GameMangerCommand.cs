using System.Runtime.InteropServices;

/// <summary>
/// A game master command: ASCII text of len characters.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct GameMangerCommand
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
    public byte[] cmd;
    public byte len;
}
