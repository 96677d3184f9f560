// Stand-in for NGUI's EventDelegate (the NGUI plug-in is not to be had here).
public class EventDelegate
{
    public delegate void Callback();

    private readonly Callback m_callback;

    public EventDelegate(Callback call)
    {
        m_callback = call;
    }

    public void Execute()
    {
        m_callback();
    }
}
