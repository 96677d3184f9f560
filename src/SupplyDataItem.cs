/// <summary>
/// One supply station as its panel draws it. effect: 1 offline, 2 no bullets left, 3 occupied by another robot,
/// 4 handing out, 5 empty (the compel button is offered), 6 forced, 7 ready.
/// </summary>
public class SupplyDataItem
{
    public int effect;
    /// <summary>
    /// True while the robot in the station is the client's own.
    /// </summary>
    public bool inSupply;

    private SupplySync m_supply;

    /// <summary>
    /// Setting it sets effect and inSupply from the station whenever effect is 0 or the station differs from the
    /// one set last, so that the offline and forced states stay until they are cleared or the station changes.
    /// </summary>
    public SupplySync Supply
    {
        get { return m_supply; }
        set
        {
            if (effect == 0 || !value.Equals(m_supply))
            {
                inSupply = value.robotId == ClientDataManager.Instance.rdata.robotID;
                if (value.makeBullets > 0)
                {
                    effect = 4;
                }
                else if (value.usableBullets == 0)
                {
                    effect = 2;
                }
                else if (value.robotId == 0)
                {
                    effect = 5;
                }
                else
                {
                    effect = inSupply ? 7 : 3;
                }
            }
            m_supply = value;
        }
    }
}
