using System.Runtime.InteropServices;

/// <summary>
/// The result of the match.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct ResultDataInfo
{
    public byte gameOverReasonID;
    public byte winner;
    public byte total_round;
    public uint GameID;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
    public byte[] records;
}
