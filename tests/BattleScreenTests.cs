/*
 * Starts the built player through Play.Run, feeds it scripted server messages and key presses, and
 * then checks the printed screens. Each dump prints one screen that ends in its cursor line, and
 * Play.Screens splits the output there, so screens[n] is the state at the n-th dump. Line builds
 * one row of the message list, indented as a child of a child, so an assertion can join several
 * rows and require them to be adjacent and in order.
 */
using Xunit;

public class BattleScreenTests
{
    /// <summary>
    /// Gives four spaces, the object name LineN, two spaces, then what its label shows; Line(1,
    /// "judge", White) gives "    Line1  label \"judge\" RGBA(1.000, 1.000, 1.000, 1.000)" and a
    /// newline.
    /// </summary>
    static string Line(int index, string text, string colour)
    {
        return string.Format("    Line{0}  label \"{1}\" {2}\n", index, text, colour);
    }

    /// <summary>
    /// The colours are spelt exactly as the printed screen spells them, with three decimals,
    /// because the assertions compare text and not colours.
    /// </summary>
    const string White = "RGBA(1.000, 1.000, 1.000, 1.000)";
    const string Red = "RGBA(0.992, 0.286, 0.247, 1.000)";
    const string Blue = "RGBA(0.000, 0.569, 0.988, 1.000)";

    [Fact]
    public void ServerNoticesShowAsMessagesWarningsAndHints()
    {
        // There are three dumps: the first after the notices, warnings and two hits; the second
        // after the rune and base notices, 40 frames and the over-limit notice; the third after
        // the three elevator states.
        string[] screens = Play.Screens(Play.Run("login 3\nframes 5\n"
            + "server JudgeMessage {\"message\":\"judge\"}\nserver ChatAck {\"messages\":\"chat\"}\n"
            + "server WarningAck {\"type\":1,\"team\":1}\nserver WarningAck {\"type\":3,\"team\":1,\"robotID\":3}\n"
            + "server WarningAck {\"type\":3,\"team\":1,\"robotID\":4}\nserver WarningAck {\"type\":1,\"team\":2}\n"
            + "server HitNotify {\"robotId\":3,\"armorNumber\":2}\nserver HitNotify {\"robotId\":4,\"armorNumber\":1}\nframes 3\ndump\n"
            + "server RuneNotify {\"runeId\":22,\"state\":3}\nserver RuneNotify {\"runeId\":23,\"state\":2}\n"
            + "server BaseDefenceNotify {\"baseid\":8,\"defenceType\":100}\nserver BaseDefenceNotify {\"baseid\":18,\"defenceType\":50}\n"
            + "frames 40\nserver OverLimit {\"type\":8}\nframes 3\ndump\n"
            + "server ElevatorNotify {\"state\":511}\nserver ElevatorNotify {\"state\":273}\nserver ElevatorNotify {\"state\":0}\nframes 3\ndump\n"));

        Assert.Contains(Line(1, "judge", White) + Line(2, "chat", White) + Line(3, "敌方1级警告", Blue), screens[0]);
        Assert.Contains("    WarningLayer\n      WarningLevel1(Clone)\n      WarningLevel3_10s(Clone)\n      WarningLevel3_5s(Clone)\n", screens[0]);
        // The hint must be the last thing under its layer, because HeatLayer follows it directly
        // at the layer's depth.
        Assert.Contains("      HitHint(Clone)\n        Armor2\n    HeatLayer", screens[0]);
        Assert.Contains(Line(0, "能量机关已激活", Blue) + Line(1, "敌方能量机关可激活", White)
            + Line(2, "我方基地无敌解除", Blue) + Line(3, "敌方基地50%防御解除", Red), screens[1]);
        Assert.Contains("    Rune(Clone)\n", screens[1]);
        // At the second dump the same HitHint clone is still the last child of its layer, but it
        // now shows Screen where it showed Armor2.
        Assert.Contains("      HitHint(Clone)\n        Screen\n    HeatLayer", screens[1]);
        Assert.Contains(Line(1, "升降机全升", Red) + Line(2, "升降机135升起", Red) + Line(3, "升降机全降", Red), screens[2]);
    }

    [Fact]
    public void KeysShowThePanelsAndFreeTheCursor()
    {
        // The key and keyup lines are never the last step before a dump: a frame always follows
        // them, and the screen is printed after that frame. P is given twice and is never
        // released, and F1 and Tab stay down until their keyup lines.
        string[] screens = Play.Screens(Play.Run("frames 31\nkey P\nframes 1\ndump\nkey P\nkey F1\nkey Tab\nframes 1\ndump\n"
            + "keyup F1\nkeyup Tab\nkey O\nframes 1\ndump\nkey O\nkey RightControl\nframes 1\nkey L\nframes 1\ndump\n"));

        Assert.Contains("  ModulePanel(Clone)\n", screens[0]);
        Assert.EndsWith("cursor None\n", screens[0]);
        Assert.Contains("  TabPanel(Clone)\n  HelpPanel(Clone)\n", screens[1]);
        Assert.DoesNotContain("ModulePanel", screens[1]);
        Assert.EndsWith("cursor Locked\n", screens[1]);
        Assert.DoesNotContain("HelpPanel", screens[2]);
        Assert.Contains("  SupplyPanel(Clone)\n", screens[2]);
        Assert.EndsWith("cursor None\n", screens[2]);
        Assert.DoesNotContain("SupplyPanel", screens[3]);
        Assert.EndsWith("cursor None\n", screens[3]);
        // The FPS label is checked only as a number whose first digit is not zero, so its exact
        // value can differ from run to run.
        Assert.Matches("FPS  label \"[1-9][0-9.]*\"", screens[0]);
    }
}
