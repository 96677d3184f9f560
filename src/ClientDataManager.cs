/// <summary>
/// All that the client knows of the match.
/// </summary>
public class ClientDataManager
{
    public static readonly ClientDataManager Instance = new ClientDataManager();

    public uint Version = 1;
    public int LoginStatus;
    public int ClientUserID;
    public byte ClientTeamID;
    /// <summary>
    /// Each robot by its user id: red 1-8, blue 11-18.
    /// </summary>
    public RobotData[] robotsData = new RobotData[19];
    /// <summary>
    /// The logged-in user's robot; robotsData[0] before the login.
    /// </summary>
    public RobotData rdata;
    public int gunType;

    public int GameProgressStatus;
    public byte isPaused;
    public int GameCountDownTime;
    public int PrepareCountDownTime;
    public double GameLeftTime;
    public float MapYawOffset;

    public byte totalRound;
    public byte currentRound;
    public byte[] records = new byte[7];
    public TeamInfo[] teamInfos = { new TeamInfo(), new TeamInfo() };
    public int ScoreRed;
    public int ScoreBlue;

    public ResultDataInfo ResultInfo;
    public byte GameOverReason;
    public byte WinTeamID;
    public byte result_total_round;
    public uint result_game_id;
    public byte[] result_records = new byte[7];

    public AttackRuneStatus[] attackRuneStatus = new AttackRuneStatus[2];
    /// <summary>
    /// Each supply station by its id: red's 1 and 2, blue's 3 and 4.
    /// </summary>
    public SupplySync[] supplyStatus = new SupplySync[5];

    public float data1;
    public float data2;
    public float data3;
    public byte mask;

    private ClientDataManager()
    {
        for (int i = 0; i < robotsData.Length; i++)
        {
            robotsData[i] = new RobotData(i);
        }
        rdata = robotsData[0];
    }
}
