using System.Runtime.InteropServices;

/// <summary>
/// A robot's status; FirstSync holds one for each robot.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct RobotStatusNotify
{
    public byte robotUserId;
    public byte connState;
    public byte joinState;
    public byte survivalState;
    public byte deathSubState;
    public byte moduleOnline;
    public byte batteryLow;
    public byte wifiWeak;
    public byte idConflict;
}
