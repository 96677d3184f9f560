using System.Runtime.InteropServices;

/// <summary>
/// The payload of dataid 0xD200: custom data shown by the client.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct ClientCustomData
{
    public float data1;
    public float data2;
    public float data3;
    public byte mask;
}
