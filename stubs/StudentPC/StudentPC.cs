// Stand-in for the student PC, the robot's onboard computer (a device, not rebuilt): it prints each frame that it
// gets as "pc got <hex of the data>", and sends the client the bytes given to Send in a frame.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

public class StudentPC
{
    private readonly UdpClient m_udp;
    private readonly IPEndPoint m_client;

    public StudentPC(IPEndPoint endPoint, IPEndPoint client)
    {
        m_udp = new UdpClient(endPoint);
        m_client = client;
        new Thread(Receive) { IsBackground = true }.Start();
    }

    /// <summary>
    /// Sends a frame, 0xA5, the data's length in two bytes and the data, of the data given in hex.
    /// </summary>
    public void Send(string hex)
    {
        hex = hex.Replace(" ", "");
        byte[] frame = new byte[hex.Length / 2 + 3];
        frame[0] = 0xA5;
        BitConverter.GetBytes((ushort)(frame.Length - 3)).CopyTo(frame, 1);
        for (int i = 3; i < frame.Length; i++)
        {
            frame[i] = Convert.ToByte(hex.Substring(2 * (i - 3), 2), 16);
        }
        m_udp.Send(frame, frame.Length, m_client);
    }

    private void Receive()
    {
        while (true)
        {
            IPEndPoint from = null;
            byte[] frame = m_udp.Receive(ref from);
            Console.WriteLine("pc got " + BitConverter.ToString(frame, 3, BitConverter.ToUInt16(frame, 1)).Replace("-", ""));
        }
    }
}
