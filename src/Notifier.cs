using System;

/// <summary>
/// Registers handlers of received messages on an event loop.
/// </summary>
public class Notifier : INotifier
{
    private readonly EventLoop m_loop;

    public Notifier(EventLoop loop)
    {
        m_loop = loop;
    }

    public void AddEvent(ProtoDef id, Action<RecvProtoEvent> handler)
    {
        m_loop.AddHandler(id, handler);
    }
}
