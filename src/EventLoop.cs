using System;
using System.Collections.Generic;
using System.Threading;

/// <summary>
/// A queue of events that any thread posts and one thread takes, with the handlers of the received messages.
/// </summary>
public class EventLoop
{
    private readonly Queue<object> m_events = new Queue<object>();
    private readonly Dictionary<ProtoDef, List<Action<RecvProtoEvent>>> m_handlers = new Dictionary<ProtoDef, List<Action<RecvProtoEvent>>>();

    public void PostEvent(object ev)
    {
        lock (m_events)
        {
            m_events.Enqueue(ev);
            Monitor.Pulse(m_events);
        }
    }

    /// <summary>
    /// Takes the next event, waiting for one.
    /// </summary>
    public object WaitEvent()
    {
        lock (m_events)
        {
            while (m_events.Count == 0)
            {
                Monitor.Wait(m_events);
            }
            return m_events.Dequeue();
        }
    }

    public void AddHandler(ProtoDef id, Action<RecvProtoEvent> handler)
    {
        if (!m_handlers.ContainsKey(id))
        {
            m_handlers[id] = new List<Action<RecvProtoEvent>>();
        }
        m_handlers[id].Add(handler);
    }

    /// <summary>
    /// Hands each message posted so far to the handlers of its id.
    /// </summary>
    public void Dispatch()
    {
        while (true)
        {
            RecvProtoEvent ev;
            lock (m_events)
            {
                if (m_events.Count == 0)
                {
                    return;
                }
                ev = (RecvProtoEvent)m_events.Dequeue();
            }
            List<Action<RecvProtoEvent>> handlers;
            if (m_handlers.TryGetValue(ev.id, out handlers))
            {
                foreach (Action<RecvProtoEvent> handler in handlers.ToArray())
                {
                    handler(ev);
                }
            }
        }
    }
}
