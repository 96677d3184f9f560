/*
 * Drives the game through scripted input and server messages, then checks what the client sends
 * back and the screens it dumps. The tests cover robot HP and time syncs, the timeout with no
 * syncs, the version query and result messages. The robot and sync scripts are shared between
 * tests and added after the login script, so every case starts from a logged-in client.
 */
using System.Text.RegularExpressions;
using Xunit;

public class ServerLinkTests
{
    /// <summary>
    /// Logs in as user 3 and lets five frames pass before any server message arrives.
    /// </summary>
    const string Login = "login 3\nframes 5\n";
    /// <summary>
    /// The first entry has type 1 and fixHp 2000, and the ninth has type 3 and fixHp 1000; the
    /// tests expect them under Robot1 and Robot11.
    /// </summary>
    const string Robots = "server ServerBaseSyncAck {\"robotsBaseSyncData\":[{\"type\":1,\"fixHp\":2000},{},{},{},{},{},{},{},{\"type\":3,\"fixHp\":1000}]}\n";
    /// <summary>
    /// leftTime 125 shows as "2:05" (2 min 5 s); curhp 500 against fixHp 2000 gives fill 0.25, and
    /// against 1000 gives 0.5.
    /// </summary>
    const string Sync = "server ServerSyncAck {\"leftTime\":125,\"robotsSyncData\":[{\"curhp\":500},{},{},{},{},{},{},{},{\"curhp\":500}]}\n";

    [Fact]
    public void LoginThenSyncsShowTimeAndHP()
    {
        // The second base sync lowers Robot1's fixHp to 1000, so fill becomes 500/1000 = 0.5; the
        // third sets it back to 2000 with type 9, and the third dump shows 0.25 again.
        string output = Play.Run(Login + "server CurGameProgressAck {\"curProgress\":5}\n" + Robots + Sync + "frames 5\nkey O\nframes 1\ndump\n"
            + "server ServerBaseSyncAck {\"robotsBaseSyncData\":[{\"type\":1,\"fixHp\":1000}]}\nframes 2\ndump\n"
            + "server ServerBaseSyncAck {\"robotsBaseSyncData\":[{\"type\":9,\"fixHp\":2000}]}\nframes 2\ndump\n");

        Assert.Contains("server got LoginReq {\"userId\":3}\n", output);
        Assert.Contains("TeamID:1 RobotID:3", output);
        Assert.Contains("    RedImage  sprite top_red\n    Time  label \"2:05\"", output);
        Assert.DoesNotContain("BlueImage", output);
        Assert.Contains("    Robot1\n      HP  image spInfantryRedAlive fill 0.25\n      Dead  image spInfantryDead fill 1\n      ID  text RGBA(0.992, 0.286, 0.247, 1.000)", output);
        Assert.Contains("    Robot11\n      HP  image spSapperBlueAlive fill 0.5\n", output);
        Assert.Contains("    Robot1\n      HP  image spInfantryRedAlive fill 0.5\n", output);
        Assert.Contains("    Robot1\n      HP  image spInfantryRedAlive fill 0.25\n", Play.Screens(output)[2]);
    }

    [Fact]
    public void WithoutSyncsTheClientLogsOutAndForgetsTheRobots()
    {
        // A second Sync resets the wait, so after 100 more frames the first dump still has HP;
        // another 45 frames (145 since that Sync) give a dump that begins with UDP and shows
        // Robot1's fill at 0.
        string[] screens = Play.Screens(Play.Run(Login + Robots + Sync + "frames 100\n" + Sync + "frames 100\ndump\nframes 45\ndump\n"));

        Assert.DoesNotContain("UDP", screens[0]);
        Assert.Contains("HP  image spInfantryRedAlive fill 0.25", screens[0]);
        Assert.StartsWith("UDP\n", screens[1]);
        Assert.Contains("    Robot1\n      HP  image spInfantryRedAlive fill 0\n", screens[1]);
    }

    [Fact]
    public void VersionQueryIsAnsweredAndANewResultReplacesThePanel()
    {
        string output = Play.Run(Login + "server ClientVersionQuery {}\nserver ResultDataAck {\"winner\":1}\nframes 2\nserver ResultDataAck {\"winner\":2}\nframes 3\ndump\n");

        Assert.Contains("server got ClientVersionAck {\"version\":1}\n", output);
        // The result line is logged twice, once for each result.
        Assert.Equal(2, Regex.Matches(output, "收到结算协议\n").Count);
        // The one dump holds a single ResultPanel, so the second result replaces the first panel
        // instead of adding another.
        Assert.Single(Regex.Matches(output, "ResultPanel"));
    }
}
