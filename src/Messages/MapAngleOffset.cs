using System.Runtime.InteropServices;

/// <summary>
/// The court's yaw on the map.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct MapAngleOffset
{
    public float yawOffset;
}
