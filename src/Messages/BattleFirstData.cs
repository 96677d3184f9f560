using System.Runtime.InteropServices;

/// <summary>
/// The match's progress in FirstSync.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct BattleFirstData
{
    public byte progress;
    public byte isPaused;
}
