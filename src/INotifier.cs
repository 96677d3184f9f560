/*
 * Lets a caller register a handler for the messages of one ProtoDef id.
 */
using System;

public interface INotifier
{
    void AddEvent(ProtoDef id, Action<RecvProtoEvent> handler);
}
