/// <summary>
/// The match's progress, as CurrentProgress and FirstSync give it.
/// </summary>
public enum SystemStatus
{
    BATTLING = 5,
}
