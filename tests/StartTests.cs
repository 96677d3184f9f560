/*
 * Runs three frames with no login and no server messages, then checks the dump: battle panel, a
 * zero time, HP and message widgets, four panels kept hidden and a locked cursor.
 */
using Xunit;

public class StartTests
{
    [Fact]
    public void StartShowsTheBattleScreen()
    {
        string output = Play.Run("frames 3\ndump\n");

        Assert.StartsWith("MainCanvas\n  BattlePanel\n", output);
        Assert.Contains("    Time  label \"0:00\"", output);
        Assert.Contains("  HpWidget(Clone)\n    Robot1\n", output);
        Assert.Contains("  MessageWidget(Clone)\n    Line0", output);
        foreach (string hidden in new[] { "TabPanel", "HelpPanel", "ModulePanel", "SupplyPanel" })
        {
            Assert.DoesNotContain(hidden, output);
        }
        Assert.EndsWith("cursor Locked\n", output);
    }
}
