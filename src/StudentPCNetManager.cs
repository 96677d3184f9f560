using System.Net;
using System.Net.Sockets;
using System.Threading;

/// <summary>
/// The UDP link to the student PC, the robot's onboard computer. It listens at StudentPCLink of the settings: each
/// frame that it reads (0xA5, the data's length in two bytes, the data block) is posted on ThreadPool.MainLoop as
/// StudentPCToClient. The frames posted on ThreadPool.StudentPCLoop go to StudentPC of the settings.
/// </summary>
public class StudentPCNetManager
{
    public static readonly StudentPCNetManager Instance = new StudentPCNetManager();

    public void Connect()
    {
        UdpClient udp = new UdpClient(UINetManager.GetEndPoint("StudentPCLink"));
        IPEndPoint studentPC = UINetManager.GetEndPoint("StudentPC");
        new Thread(() => Receive(udp)) { IsBackground = true }.Start();
        new Thread(() => Send(udp, studentPC)) { IsBackground = true }.Start();
    }

    private void Receive(UdpClient udp)
    {
        IPEndPoint from = null;
        while (true)
        {
            byte[] frame = udp.Receive(ref from);
            object proto = ProtoManager.BytesToStruct(frame, 3, typeof(CommunicationByteData));
            ThreadPool.MainLoop.PostEvent(new RecvProtoEvent(ProtoDef.StudentPCToClient, proto));
        }
    }

    private void Send(UdpClient udp, IPEndPoint studentPC)
    {
        while (true)
        {
            SendStudentPcProtoEvent ev = (SendStudentPcProtoEvent)ThreadPool.StudentPCLoop.WaitEvent();
            udp.Send(ev.bytes, ev.bytes.Length, studentPC);
        }
    }
}
