// Stand-in for the match server (a game's server, not rebuilt): it answers the login, prints each message that
// it gets as "server got <ProtoDef> <its fields>", and sends the logged-in client the messages given to Send.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Newtonsoft.Json;

public class MatchServer
{
    private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings { Converters = { new BytesConverter() } };

    private readonly UdpClient m_udp;
    private IPEndPoint m_client;

    public MatchServer(IPEndPoint endPoint)
    {
        m_udp = new UdpClient(endPoint);
        // Newtonsoft's first use takes a quarter of a second on Mono: taken here, no message waits for it.
        JsonConvert.SerializeObject(new LoginReq(), Settings);
        new Thread(Receive) { IsBackground = true }.Start();
    }

    /// <summary>
    /// Sends the message of that id, given as JSON of its struct; arrays may be given short.
    /// </summary>
    public void Send(ProtoDef id, string json)
    {
        Type type = ProtoManager.ProtoTypes[id];
        Send(id, type == null ? null : JsonConvert.DeserializeObject(json, type, Settings));
    }

    private void Send(ProtoDef id, object proto)
    {
        byte[] bytes = proto == null ? new byte[0] : ProtoManager.StructToBytes(proto);
        byte[] datagram = new byte[bytes.Length + 2];
        BitConverter.GetBytes((ushort)id).CopyTo(datagram, 0);
        bytes.CopyTo(datagram, 2);
        m_udp.Send(datagram, datagram.Length, m_client);
    }

    private void Receive()
    {
        while (true)
        {
            IPEndPoint from = null;
            byte[] datagram = m_udp.Receive(ref from);
            ProtoDef id = (ProtoDef)BitConverter.ToUInt16(datagram, 0);
            object proto = ProtoManager.BytesToStruct(datagram, 2, ProtoManager.ProtoTypes[id]);
            if (id == ProtoDef.LoginReq)
            {
                m_client = from;
                LoginAck ack = new LoginAck();
                ack.userId = ((LoginReq)proto).userId;
                ack.teamId = (byte)(ack.userId <= 8 ? GameTeam.TEAMRED : GameTeam.TEAMBLUE);
                Send(ProtoDef.LoginAck, ack);
            }
            Console.WriteLine("server got " + id + " " + JsonConvert.SerializeObject(proto, Settings));
        }
    }
}
