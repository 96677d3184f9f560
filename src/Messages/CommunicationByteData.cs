using System.Runtime.InteropServices;

/// <summary>
/// A data block: a Communication head, then its payload. It holds the head and the largest payload, CustomUIData.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CommunicationByteData
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
    public byte[] data;
}
