using System.Runtime.InteropServices;

/// <summary>
/// The match's progress; SystemStatus.BATTLING while the match runs.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CurrentProgress
{
    public byte curProgress;
    public byte isPaused;
}
