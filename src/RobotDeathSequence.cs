/// <summary>
/// A class without members; an instance holds no state and does nothing.
/// </summary>
public class RobotDeathSequence
{
}
