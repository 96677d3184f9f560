using System.Runtime.InteropServices;

/// <summary>
/// The server's answer to the login: the user and its team.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct LoginAck
{
    public int userId;
    public byte teamId;
}
