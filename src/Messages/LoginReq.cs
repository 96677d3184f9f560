using System.Runtime.InteropServices;

/// <summary>
/// The login request.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct LoginReq
{
    public int userId;
}
