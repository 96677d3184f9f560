using System.Runtime.InteropServices;

/// <summary>
/// One team in TeamNameAndLogos: red, then blue. The texts are UTF-8.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TeamNameAndLogo
{
    public byte team_id;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
    public byte[] team_name;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
    public byte[] team_draw;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
    public byte[] emblem;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
    public byte[] college_name;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
    public byte[] college_logo;
    public int score;
}
