using System.Runtime.InteropServices;

/// <summary>
/// A hit on one armor of a robot.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct HitNotify
{
    public byte robotId;
    public byte armorNumber;
}
