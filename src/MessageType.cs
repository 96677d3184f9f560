/// <summary>
/// The colour of a message line.
/// </summary>
public enum MessageType
{
    NORMAL,
    RED,
    BLUE,
}
