using System.Runtime.InteropServices;

/// <summary>
/// A referee's message: UTF-8 text, ended by '\0'.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct JudgeMessage
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
    public byte[] message;
}
