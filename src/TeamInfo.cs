/// <summary>
/// One team, as TeamNameAndLogos and ServerSync give it.
/// </summary>
public class TeamInfo
{
    public byte team_id;
    public string team_name;
    public string team_draw;
    public string emblem;
    public string college_name;
    public string college_logo;
    public int score;
    public int totalHurt;
}
