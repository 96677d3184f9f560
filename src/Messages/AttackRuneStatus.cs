using System.Runtime.InteropServices;

/// <summary>
/// One team's rune status.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct AttackRuneStatus
{
    public byte status;
}
