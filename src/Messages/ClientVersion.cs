using System.Runtime.InteropServices;

/// <summary>
/// The client's version, sent when the server asks for it.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct ClientVersion
{
    public uint version;
}
