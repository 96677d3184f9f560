using System.Runtime.InteropServices;

/// <summary>
/// The first sync after login: the progress, each robot's status (red 1-8, then blue 11-18) and the court's yaw.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct FirstSync
{
    public BattleFirstData battleFirstData;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
    public RobotStatusNotify[] robotstatus;
    public float courtYawOffset;
}
