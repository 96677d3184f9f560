/// <summary>
/// The login to the match server.
/// </summary>
public class UILoginManager
{
    public enum LOGINSTATUS
    {
        LOGIN_NONE = 0,
        LOGIN_SECCUESS = 1,
    }

    public static readonly UILoginManager Instance = new UILoginManager();

    /// <summary>
    /// This runs once, when Instance is first touched, so the LoginAck handler is already on
    /// MainLoop before Login can send a request.
    /// </summary>
    private UILoginManager()
    {
        new Notifier(ThreadPool.MainLoop).AddEvent(ProtoDef.LoginAck, OnLoginAck);
    }

    public void Login(int userId)
    {
        // Connect creates the socket and starts its receiving thread before the request goes out,
        // so the reply can be read.
        UINetManager.Instance.Connect();
        LoginReq req = new LoginReq();
        req.userId = userId;
        UINetManager.Instance.SendProto(ProtoDef.LoginReq, ProtoManager.StructToBytes(req));
    }

    public void Logout()
    {
        UINetManager.Instance.Close();
        ClientDataManager.Instance.LoginStatus = (int)LOGINSTATUS.LOGIN_NONE;
    }

    void OnLoginAck(RecvProtoEvent ev)
    {
        LoginAck ack = (LoginAck)ev.proto;
        ClientDataManager data = ClientDataManager.Instance;
        data.ClientUserID = ack.userId;
        data.ClientTeamID = ack.teamId;
        // rdata becomes the entry for the user id that the server acknowledged, and SupplyDataItem
        // compares station robot ids against it.
        data.rdata = data.robotsData[ack.userId];
        data.LoginStatus = (int)LOGINSTATUS.LOGIN_SECCUESS;
    }
}
