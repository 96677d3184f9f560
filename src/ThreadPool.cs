/// <summary>
/// MainLoop carries the messages received to GameManager, which hands them to their handlers on the main thread;
/// StudentPCLoop carries the frames for the student PC to the student-PC link's sending thread.
/// </summary>
public class ThreadPool
{
    public static readonly EventLoop MainLoop = new EventLoop();
    public static readonly EventLoop StudentPCLoop = new EventLoop();
}
