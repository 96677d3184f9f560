/// <summary>
/// A frame for the student PC, posted on ThreadPool.StudentPCLoop.
/// </summary>
public class SendStudentPcProtoEvent
{
    public byte[] bytes;

    public SendStudentPcProtoEvent(byte[] bytes)
    {
        this.bytes = bytes;
    }
}
