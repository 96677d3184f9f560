/// <summary>
/// A message received, posted on ThreadPool.MainLoop.
/// </summary>
public class RecvProtoEvent
{
    public ProtoDef id;
    public object proto;

    public RecvProtoEvent(ProtoDef id, object proto)
    {
        this.id = id;
        this.proto = proto;
    }
}
