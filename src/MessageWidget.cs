using UnityEngine;

/// <summary>
/// The message lines of the battle screen: a new message is the newest line, and the oldest gives way.
/// </summary>
public class MessageWidget : MonoBehaviour
{
    static Color[] TypeColors = { Color.white, new Color(253 / 255f, 73 / 255f, 63 / 255f, 1f), new Color(0, 145 / 255f, 252 / 255f, 1f) };

    private static MessageWidget m_instance = null;

    /// <summary>
    /// The lines, the oldest first.
    /// </summary>
    public UILabel[] lines;

    void Awake()
    {
        m_instance = this;
    }

    /// <summary>
    /// type is a MessageType: NORMAL white, RED red, BLUE blue.
    /// </summary>
    public void AddMessage(string text, int type)
    {
        for (int i = 0; i < lines.Length - 1; i++)
        {
            lines[i].text = lines[i + 1].text;
            lines[i].color = lines[i + 1].color;
        }
        lines[lines.Length - 1].text = text;
        lines[lines.Length - 1].color = TypeColors[type];
    }

    /// <summary>
    /// Adds the message to the widget on the screen. Every caller passes false for the last argument.
    /// </summary>
    public static void ShowMessage(string text, int type, bool unused)
    {
        m_instance.AddMessage(text, type);
    }
}
