using System.Runtime.InteropServices;

/// <summary>
/// A referee's warning of level type (1-3) to a team, and for level 3 to one of its robots.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct WarningNotify
{
    public byte type;
    public byte team;
    public byte robotID;
}
