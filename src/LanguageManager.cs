/// <summary>
/// The texts of the screen. The keys are written in the screen's own language, so a key is its own text.
/// </summary>
public class LanguageManager
{
    public static string GetString(string key)
    {
        return key;
    }
}
