/*
 * Drives the client from the console. It starts the match server and student-PC endpoints and
 * builds the scene, then reads standard input one command per line. Each command becomes a login,
 * a key press or release, a button click, a run of frames, a state dump, or a message from the
 * server or student PC. A failing command prints its line and error, and the loop goes on until
 * standard input ends.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// The start: loads the battle scene, runs the match server and student-PC stand-ins on loopback at the ports of
/// the settings, then runs the commands of the standard input, one a line, until its end.
/// </summary>
public class Program
{
    static void Main()
    {
        // UTF-8 without a byte-order mark, so the output starts with no BOM bytes.
        Console.OutputEncoding = new UTF8Encoding(false);
        // The server and student PC are created before Load, so both exist when GameManager's
        // Awake connects to the student PC.
        MatchServer server = new MatchServer(UINetManager.GetEndPoint("Server"));
        StudentPC studentPC = new StudentPC(UINetManager.GetEndPoint("StudentPC"), UINetManager.GetEndPoint("StudentPCLink"));
        BattleScene.Load();
        TextReader input = new StreamReader(Console.OpenStandardInput(), new UTF8Encoding(false));
        string line;
        while ((line = input.ReadLine()) != null)
        {
            // Splits at the first space only, so "server LoginAck 1 2" gives the command "server"
            // and the rest "LoginAck 1 2". A blank line trims to "" and falls to the empty case.
            string[] words = line.Trim().Split(new[] { ' ' }, 2);
            string rest = words.Length > 1 ? words[1] : "";
            try
            {
                switch (words[0])
                {
                    case "login":
                        UILoginManager.Instance.Login(int.Parse(rest));
                        break;
                    case "key":
                        Input.Press((KeyCode)Enum.Parse(typeof(KeyCode), rest));
                        break;
                    case "keyup":
                        Input.Release((KeyCode)Enum.Parse(typeof(KeyCode), rest));
                        break;
                    case "click":
                        BattleScene.Click(rest);
                        break;
                    case "frames":
                        // "frames 3" runs three frames; a count of 0 or less runs none.
                        for (int i = int.Parse(rest); i > 0; i--)
                        {
                            PlayerLoop.RunFrame();
                        }
                        break;
                    case "dump":
                        PlayerLoop.Print(Console.Out);
                        break;
                    case "server":
                        // rest is the message's ProtoDef name, a space, then its text; with no
                        // text, message[1] throws and the catch prints the error.
                        string[] message = rest.Split(new[] { ' ' }, 2);
                        server.Send((ProtoDef)Enum.Parse(typeof(ProtoDef), message[0]), message[1]);
                        break;
                    case "pc":
                        studentPC.Send(rest);
                        break;
                    case "":
                        break;
                    default:
                        Console.WriteLine("unknown command: " + line);
                        break;
                }
            }
            catch (Exception e)
            {
                // Unknown enum names, bad numbers and missing arguments all end here, and the loop
                // continues with the next line.
                Console.WriteLine(line + ": " + e.Message);
            }
        }
    }
}
