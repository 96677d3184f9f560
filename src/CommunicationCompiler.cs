using System;

public class CommunicationCompiler
{
    /// <summary>
    /// A frame for the student PC: 0xA5, the data's length in two bytes, then the data block.
    /// </summary>
    public static byte[] Encoder_A5(object proto)
    {
        byte[] data = ProtoManager.StructToBytes(proto);
        byte[] frame = new byte[data.Length + 3];
        frame[0] = 0xA5;
        BitConverter.GetBytes((ushort)data.Length).CopyTo(frame, 1);
        data.CopyTo(frame, 3);
        return frame;
    }
}
