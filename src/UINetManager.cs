using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;

/// <summary>
/// The UDP link to the match server. Each datagram is a message: its ProtoDef in two bytes, then its struct.
/// </summary>
public class UINetManager
{
    public static readonly UINetManager Instance = new UINetManager();

    private UdpClient m_udp;

    /// <summary>
    /// An address and port of Config/NetConfig.txt under the streaming assets, written there as key=address:port.
    /// </summary>
    public static IPEndPoint GetEndPoint(string key)
    {
        foreach (string line in File.ReadAllLines(Path.Combine(Application.streamingAssetsPath, "Config/NetConfig.txt")))
        {
            string[] words = line.Split('=', ':');
            if (words[0] == key)
            {
                return new IPEndPoint(IPAddress.Parse(words[1]), int.Parse(words[2]));
            }
        }
        return null;
    }

    public void Connect()
    {
        UdpClient udp = new UdpClient();
        udp.Connect(GetEndPoint("Server"));
        m_udp = udp;
        new System.Threading.Thread(() => Receive(udp)) { IsBackground = true }.Start();
    }

    public void Close()
    {
        UdpClient udp = m_udp;
        m_udp = null;
        udp.Close();
    }

    public void SendProto(ProtoDef id, byte[] bytes)
    {
        byte[] datagram = new byte[bytes.Length + 2];
        BitConverter.GetBytes((ushort)id).CopyTo(datagram, 0);
        bytes.CopyTo(datagram, 2);
        m_udp.Send(datagram, datagram.Length);
    }

    /// <summary>
    /// Posts each message of the server on ThreadPool.MainLoop, until the link is closed.
    /// </summary>
    private void Receive(UdpClient udp)
    {
        IPEndPoint from = null;
        while (udp == m_udp)
        {
            try
            {
                byte[] datagram = udp.Receive(ref from);
                ProtoDef id = (ProtoDef)BitConverter.ToUInt16(datagram, 0);
                Type type;
                if (ProtoManager.ProtoTypes.TryGetValue(id, out type))
                {
                    ThreadPool.MainLoop.PostEvent(new RecvProtoEvent(id, type == null ? null : ProtoManager.BytesToStruct(datagram, 2, type)));
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }
    }
}
