using System.Runtime.InteropServices;

/// <summary>
/// The match server's sync of the match, sent about every second: the time left, each robot's state and each team's damage.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct ServerSync
{
    public float leftTime;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
    public RobotSyncData[] robotsSyncData;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
    public TeamSyncData[] teaminfo;
}
