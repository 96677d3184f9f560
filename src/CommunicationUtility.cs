/// <summary>
/// The ids of the data blocks' senders and receivers: a robot's id is its user id (1-8, 11-18), and a client's
/// id is 0x100 more than its user's.
/// </summary>
public class CommunicationUtility
{
    /// <summary>
    /// 3 for a robot, 2 for a client, 0 for any other id.
    /// </summary>
    public static int GetReceiverType(int id)
    {
        int user = id & 0xFF;
        if (user < 1 || user > 18 || (user > 8 && user < 11))
        {
            return 0;
        }
        if (id == user)
        {
            return 3;
        }
        return id == user + 0x100 ? 2 : 0;
    }

    /// <summary>
    /// A user's id to its client's communication id, and a client's id back to its user's.
    /// </summary>
    public static int TransfromCommunicationID(int id)
    {
        return id >= 0x100 ? id - 0x100 : id + 0x100;
    }
}
