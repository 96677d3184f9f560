using System.Runtime.InteropServices;

/// <summary>
/// A base lost its defence: base 8 is red's, 18 blue's; defenceType 100 is its invincibility, else the percent of its defence.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct BaseDefenceNotify
{
    public byte baseid;
    public byte defenceType;
}
