/// <summary>
/// The two teams: red is 1 and blue is 2.
/// </summary>
public enum GameTeam
{
    TEAMRED = 1,
    TEAMBLUE = 2,
}
