/// <summary>
/// The match's progress, kept in ClientDataManager.GameProgressStatus.
/// </summary>
public class BattleState
{
    public static readonly BattleState Instance = new BattleState();

    public void SetState(int progress)
    {
        ClientDataManager.Instance.GameProgressStatus = progress;
    }
}
