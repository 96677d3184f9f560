using System.Runtime.InteropServices;

/// <summary>
/// The elevators' state, one bit each.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct ElevatorNotify
{
    public uint state;
}
