using System.Collections.Generic;
using System.IO;

/// <summary>
/// The names of the buffs, by their ids.
/// </summary>
public class BuffConfig
{
    private static readonly Dictionary<int, string> m_buffs = new Dictionary<int, string>();

    /// <summary>
    /// Reads a CSV file whose first line is its header, then one buff a line: its id, its name.
    /// </summary>
    public static void LoadConfig(string path)
    {
        m_buffs.Clear();
        string[] lines = File.ReadAllLines(path);
        for (int i = 1; i < lines.Length; i++)
        {
            string[] columns = lines[i].Split(',');
            m_buffs[int.Parse(columns[0])] = columns[1];
        }
    }
}
