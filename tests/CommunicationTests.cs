/*
 * Checks the data that the client relays between the server, this client and the pc lines of the
 * script. Draw builds a ServerToClient message that carries a custom-drawing command. The first
 * test follows drawings through being added, changed, removed and cleared, reading each dumped
 * screen, and also checks which pc data reaches the server. The second test sends the same pc
 * lines after 135 frames, and the third checks the robot and client ID conversions directly.
 */
using System.Collections.Generic;
using Xunit;

public class CommunicationTests
{
    /// <summary>
    /// Every run starts with this: robot 3 logs in, then five frames pass before any message is
    /// sent.
    /// </summary>
    const string Login = "login 3\nframes 5\n";

    /// <summary>
    /// A custom drawing from client 0x10b to this client, 0x103.
    /// </summary>
    static string Draw(int operate, int layer, int type, string name, int color, params int[] shorts)
    {
        // Two-byte IDs are written low byte first, so 0x0b,0x01 is the sender 0x10b and 0x03,0x01
        // is the receiver 0x103, as the summary says; operate, layer and type follow.
        List<int> bytes = new List<int> { 0x00, 0x01, 0x0b, 0x01, 0x03, 0x01, operate, layer, type };
        foreach (char c in name)
        {
            // Each character becomes one byte, and no length or padding is added, so the colour
            // comes straight after the last character; for an empty name it comes straight after
            // the type.
            bytes.Add(c);
        }
        bytes.Add(color);
        foreach (int value in shorts)
        {
            // Each value gives two bytes, low byte first. For example, 2 | 'h' << 8 gives 2 and
            // then 104, which lets the text drawing carry its characters inside the shorts.
            bytes.Add(value & 0xFF);
            bytes.Add(value >> 8);
        }
        return "server ServerToClient {\"data\":[" + string.Join(",", bytes) + "]}\n";
    }

    [Fact]
    public void DataIsRelayedAndCustomDrawingsAreDrawn()
    {
        // Operation 1 adds drawings; operation 2 changes line1's colour and points; operation 4 on
        // layer 0 removes line1 but leaves text1, which is on layer 1; operation 5 clears the
        // canvas. screens[4] is the state after the three pc lines.
        string output = Play.Run(Login + "server ServerToClient {\"data\":[0,2,11,1,3,0,65,66]}\n"
            + Draw(1, 0, 1, "line1", 0, 2, 10, 20, 0, 30, 40) + Draw(1, 1, 6, "text1", 3, 1, 5, 6, 12, 0, 0, 0, 0, 2 | 'h' << 8, 'i')
            + Draw(1, 0, 2, "rect1", 1, 0, 1, 1, 0, 2, 2) + Draw(1, 0, 3, "circ1", 8, 1, 1, 1, 5) + Draw(1, 10, 1, "line2", 0, 1, 1, 1, 0, 2, 2)
            + "server ServerToClient {\"data\":[0,3,11,1,3,1,104,105]}\nframes 3\ndump\n"
            + Draw(2, 0, 1, "line1", 5, 2, 1, 2, 0, 3, 4) + "frames 2\ndump\n" + Draw(4, 0, 0, "", 0) + "frames 2\ndump\n" + Draw(5, 0, 0, "", 0) + "frames 2\ndump\n"
            + "pc 00020700 0b01 4142\npc 00020700 0301 7878\npc 00020700 0400 5959\nframes 10\ndump\n");
        string[] screens = Play.Screens(output);

        // The eight bytes 0,2,11,1,3,0,65,66 come out as the hex 00020B0103004142, followed by two
        // zero bytes.
        Assert.Contains("pc got 00020B01030041420000", output);
        Assert.Contains("VectorCanvas\n  line1  line RGBA(0.816, 0.063, 0.298, 0.500) width 2: (10.0, 20.0) (30.0, 40.0)\n"
            + "  text1  text \"hi\" size 12 RGBA(0.482, 0.635, 0.247, 0.500) width 1: (5.0, 6.0)\ncursor", screens[0]);
        // This label shows the last two bytes of the second plain data message as the text hi.
        Assert.Contains("    Line3  label \"hi\" RGBA(0.992, 0.286, 0.247, 1.000)", screens[0]);
        Assert.Contains("  line1  line RGBA(0.180, 0.659, 0.875, 0.500) width 2: (1.0, 2.0) (3.0, 4.0)\n  text1", screens[1]);
        Assert.Contains("VectorCanvas\n  text1", screens[2]);
        Assert.Contains("VectorCanvas\ncursor", screens[3]);
        // The pc line with 0b01 4142 reaches the server as 0002, then 0301 (this client, 0x103,
        // inserted as the sender), then 0B01 4142. The line addressed 0301 does not reach the
        // server; instead it shows as the label xx.
        Assert.Contains("server got ClientToServer {\"data\":\"000203010B014142\"}", output);
        Assert.Contains("server got ClientToServer {\"data\":\"0002030104005959\"}", output);
        Assert.Contains("    Line3  label \"xx\"", screens[4]);
    }

    [Fact]
    public void LoggedOutOnlyTheClientsOwnDataIsHandled()
    {
        // These are the same three pc lines as in the first test, but they are sent after 135
        // frames instead of right after the login.
        string output = Play.Run(Login + "frames 135\npc 00020700 0301 7878\npc 00020700 0b01 4142\npc 00020700 0400 5959\nframes 10\ndump\n");

        Assert.Contains("UDP\n", output);
        Assert.Contains("    Line3  label \"xx\"", output);
        Assert.DoesNotContain("server got ClientToServer", output);
    }

    [Fact]
    public void IdsOfRobotsAndClients()
    {
        // For robots 1, 8, 11 and 18 the receiver type is 3; their converted client IDs give type
        // 2.
        foreach (int robot in new[] { 1, 8, 11, 18 })
        {
            Assert.Equal(3, CommunicationUtility.GetReceiverType(robot));
            Assert.Equal(2, CommunicationUtility.GetReceiverType(CommunicationUtility.TransfromCommunicationID(robot)));
        }
        // The type is 0 for 0, 9 and 19, and for 0x109 and 0x203.
        foreach (int other in new[] { 0, 9, 19, 0x109, 0x203 })
        {
            Assert.Equal(0, CommunicationUtility.GetReceiverType(other));
        }
        // The conversion goes both ways: 11 gives 0x10b, and 0x10b gives 11.
        Assert.Equal(0x10b, CommunicationUtility.TransfromCommunicationID(11));
        Assert.Equal(11, CommunicationUtility.TransfromCommunicationID(0x10b));
    }
}
