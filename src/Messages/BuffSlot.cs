using System.Runtime.InteropServices;

/// <summary>
/// The buffs that a robot has, in RobotSyncData.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct BuffSlot
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
    public byte[] buffArray;
}
