using System.Runtime.InteropServices;

/// <summary>
/// The status of both teams' runes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct AttackRuneStatusSyncData
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
    public AttackRuneStatus[] attackRuneStatus;
}
