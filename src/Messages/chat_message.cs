using System.Runtime.InteropServices;

/// <summary>
/// A chat message: UTF-8 text, ended by '\0'.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct chat_message
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
    public byte[] messages;
}
