/*
 * Tests the supply station panel. Scripted station syncs, key presses and button clicks run, then
 * the dumped screens are checked for lamps, sprites, buttons and labels. Each team sees two
 * stations (1 and 2 for red user 3, 3 and 4 for blue user 11). A direct test of SupplyDataItem
 * checks when its effect value is recomputed.
 */
using Xunit;

public class SupplyTests
{
    /// <summary>
    /// The doubled braces become literal braces under string.Format, and make defaults to 0, so a
    /// station is not making bullets unless it is given.
    /// </summary>
    static string Station(int id, int robot, int usable, int make = 0)
    {
        return string.Format("server UpdateSupplyDataSync {{\"supplyId\":{0},\"robotId\":{1},\"usableBullets\":{2},\"makeBullets\":{3}}}\n", id, robot, usable, make);
    }

    [Fact]
    public void StationsOfTheTeamAreDrawnAndAButtonAsksForBullets()
    {
        // The first dump comes before login, with the panel opened by key O; after login, station
        // 1 is held by robot 3, the logged-in robot, and station 2 by robot 0.
        string output = Play.Run("key O\nframes 2\ndump\nlogin 3\nframes 5\n" + Station(1, 3, 150) + Station(2, 0, 150) + "frames 3\ndump\n"
            + "click SupplyPanel(Clone)/Right/CompelButton\nframes 2\n" + Station(2, 0, 150) + "frames 3\ndump\n"
            + "click SupplyPanel(Clone)/Left/Add200\nclick SupplyPanel(Clone)/Left/Add50\nframes 10\ndump\n");
        string[] screens = Play.Screens(output);

        Assert.Contains("      Bullets  label \"0\" RGBA(1.000, 1.000, 1.000, 1.000)\n      State  label \"\"", screens[0]);
        Assert.Contains("      Message  label \"未连接服务器\"", screens[0]);
        Assert.Contains("      Bullets  label \"150\"", screens[1]);
        // With 150 usable bullets, the 50 and 100 buttons are Normal and the 200 button is
        // Disabled.
        Assert.Contains("    Left\n      Robot  sprite supply_robot_light\n      Lamp  sprite supply_lamp_green\n"
            + "      Add50  sprite  button Normal\n        Label  label \"50\" RGBA(1.000, 1.000, 1.000, 1.000)\n"
            + "      Add100  sprite  button Normal\n        Label  label \"100\" RGBA(1.000, 1.000, 1.000, 1.000)\n"
            + "      Add200  sprite  button Disabled\n", screens[1]);
        // Robot 0 on station 2 gives a dark robot, a gray lamp and a CompelButton.
        Assert.Contains("    Right\n      Robot  sprite supply_robot_dark\n      Lamp  sprite supply_lamp_gray\n      CompelButton", screens[1]);
        Assert.Contains("Message  label \"\\n点击强制加弹按钮", screens[1]);
        // After CompelButton is clicked and station 2 is sent again, a Compel sprite appears and
        // the lamp turns yellow.
        Assert.Contains("    Right\n      Robot  sprite supply_robot_dark\n      Compel  sprite\n      Lamp  sprite supply_lamp_yellow\n", screens[2]);
        Assert.Contains("State  label \"已进入强制加弹状态\"", screens[2]);
        // The Disabled Add200 click sends nothing, so only Add50 produces a GMCommand.
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(output, "server got GMCommand"));
        // len is 19, the length of "-supplyfreed 1 3 50", which names station 1, robot 3 and 50
        // bullets.
        Assert.Contains("server got GMCommand {\"cmd\":\"-supplyfreed 1 3 50\",\"len\":19}", output);
        // Ten frames after the request, the fourth dump no longer contains the supply panel.
        Assert.DoesNotContain("SupplyPanel", screens[3]);
    }

    [Fact]
    public void TeamBlueGetsStationsThreeAndFour()
    {
        // Station 3 is held by robot 12 and station 4 by the logged-in robot 11, with 100 bullets
        // being made.
        string output = Play.Run("login 11\nframes 5\n" + Station(3, 12, 100) + Station(4, 11, 100, 100) + "key O\nframes 3\ndump\n"
            + Station(3, 11, 100) + Station(4, 11, 100) + "frames 3\ndump\n");

        // Another robot on station 3 shows an Occupy sprite and a red lamp.
        Assert.Contains("    Left\n      Robot  sprite supply_robot_dark\n      Occupy  sprite\n      Lamp  sprite supply_lamp_red\n", output);
        // Robot 11 making bullets on station 4 shows a yellow lamp, and its 100 button is
        // Disabled.
        Assert.Contains("    Right\n      Robot  sprite supply_robot_light\n      Lamp  sprite supply_lamp_yellow\n", output);
        Assert.Contains("      Add100  sprite supply_button_addbulleting  button Disabled\n", output);
        Assert.Contains("State  label \"加弹中\"", output);
        Assert.Contains("Message  label \"准备就绪，选择加弹数\" RGBA(0.000, 1.000, 0.000, 1.000)", output);
    }

    [Fact]
    public void AStationStateStaysUntilTheStationChanges()
    {
        // Usable 0 with make 50 gives effect 4, make 0 gives 2, and usable 100 then gives 3.
        SupplyDataItem item = new SupplyDataItem();
        SupplySync station = new SupplySync { supplyId = 1, robotId = 5, usableBullets = 0, makeBullets = 50 };
        item.Supply = station;
        Assert.Equal(4, item.effect);
        Assert.False(item.inSupply);

        // Assigning a station with unchanged fields keeps a value set by hand, here 6.
        item.effect = 6;
        item.Supply = station;
        Assert.Equal(6, item.effect);

        station.makeBullets = 0;
        item.Supply = station;
        Assert.Equal(2, item.effect);

        // Changing usableBullets makes the next assignment recompute effect, from 1 to 3.
        item.effect = 1;
        station.usableBullets = 100;
        item.Supply = station;
        Assert.Equal(3, item.effect);
    }
}
