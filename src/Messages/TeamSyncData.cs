using System.Runtime.InteropServices;

/// <summary>
/// One team's totals in ServerSync: red, then blue.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TeamSyncData
{
    public int TotalHurt;
}
