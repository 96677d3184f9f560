using System.Runtime.InteropServices;

/// <summary>
/// A robot fired.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct WeaponFireNotify
{
    public byte robotid;
}
