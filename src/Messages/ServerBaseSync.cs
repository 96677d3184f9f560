using System.Runtime.InteropServices;

/// <summary>
/// The fixed values of each robot: red robots 1-8, then blue robots 11-18.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct ServerBaseSync
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
    public RobotBaseSyncData[] robotsBaseSyncData;
}
