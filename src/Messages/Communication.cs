using System.Runtime.InteropServices;

/// <summary>
/// The head of every data block between robots, clients and the server: ids of robots are their user ids, and a client's id is 0x100 more than its user's.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct Communication
{
    public ushort dataid;
    public ushort senderid;
    public ushort receiverid;
}
