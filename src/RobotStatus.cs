/// <summary>
/// A robot's status, as FirstSync and RobotStatusNotify give it.
/// </summary>
public class RobotStatus
{
    public byte connState;
    public byte joinState;
    public byte survivalState;
    public byte deathSubState;
    public byte moduleOnline;
    public byte batteryLow;
    public byte wifiWeak;
    public byte idConflict;
}
