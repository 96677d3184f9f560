using System.Runtime.InteropServices;

/// <summary>
/// The payload of dataid 0x0100: a custom drawing. The name and the text are ASCII.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct CustomUIData
{
    public byte operate_type;
    public byte layer;
    public byte graphic_type;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
    public byte[] graphic_name;
    public byte color;
    public ushort width;
    public ushort start_x;
    public ushort start_y;
    public ushort radius;
    public ushort end_x;
    public ushort end_y;
    public ushort start_angle;
    public ushort end_angle;
    public byte text_length;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
    public byte[] text;
}
