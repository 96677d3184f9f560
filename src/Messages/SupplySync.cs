using System.Runtime.InteropServices;

/// <summary>
/// A supply station's state: robotId is the robot in the station (0 for none), usableBullets the bullets the team may still take, makeBullets the bullets being handed out now (0 when none).
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct SupplySync
{
    public byte supplyId;
    public byte robotId;
    public ushort usableBullets;
    public ushort makeBullets;
}
