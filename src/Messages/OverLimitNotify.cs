using System.Runtime.InteropServices;

/// <summary>
/// A robot went over a limit; types 6 and 8 hurt it.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct OverLimitNotify
{
    public byte type;
}
