using System.Runtime.InteropServices;

/// <summary>
/// The rounds and both teams' names, logos and scores.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TeamNameAndLogos
{
    public byte totalRound;
    public byte currentRound;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
    public byte[] records;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
    public TeamNameAndLogo[] teamsInfo;
}
