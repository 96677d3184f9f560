using System.Runtime.InteropServices;

/// <summary>
/// A rune's new state: rune 22 is red's, 23 blue's; state 2 can be activated, 3 is activated.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct RuneNotify
{
    public byte runeId;
    public byte state;
}
