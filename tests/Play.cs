using System;
using System.Diagnostics;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

// The runs share the ports of the settings file.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the start as a user does, on the commands given, and returns what it printed.
/// </summary>
public static class Play
{
    public static string Run(string commands)
    {
        ProcessStartInfo start = new ProcessStartInfo("mono", "play.exe")
        {
            WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
            UseShellExecute = false,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            StandardOutputEncoding = Encoding.UTF8,
        };
        using (Process process = Process.Start(start))
        {
            byte[] input = Encoding.UTF8.GetBytes(commands);
            process.StandardInput.BaseStream.Write(input, 0, input.Length);
            process.StandardInput.Close();
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return output;
        }
    }

    /// <summary>
    /// The output cut after each printed screen's cursor line.
    /// </summary>
    public static string[] Screens(string output)
    {
        return Regex.Split(output, "(?<=\ncursor \\w+\n)");
    }
}
