/*
 * One robot's fixed values, packed byte for byte with no padding. The field order and types here
 * fix the wire layout, so reordering a field shifts every later one.
 */
using System.Runtime.InteropServices;

/// <summary>
/// One robot's fixed values in ServerBaseSync.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct RobotBaseSyncData
{
    public byte type;
    public int fixHp;
    public ushort fixSmallHeatEnergy;
    public ushort fixBigHeatEnergy;
    public float fixSmallSpeed;
    public float fixBigSpeed;
    public float fixPower;
    public float fixPowerBufferRecoverable;
    public float fixPowerBufferUnrecoverable;
    public byte level;
    public int fixExpUpgradeNeed;
    public ushort curRebornCD;
}
