using Xunit;

namespace Game.Tests;

/// <summary>
/// PvE game modes: a level of each mode (CampaignConfig's SubMode, each level first of its own stage so it is open)
/// flown from the list to its end through PVEGameModeManager, and the settlement the server takes.
/// </summary>
[Collection("Player")]
public class PveModeTests
{
    const string Login = "GameMain/1-BasePanel/LoginPanel(Clone)/73306/";
    const string List = "GameMain/1-BasePanel/GamePersonalPanel(Clone)/Container_Right/TogParent/";
    const string Ready = "GameMain/1-BasePanel/PersonalReadyPanel(Clone)/";

    const string LogIn = "wait 30\ntype " + Login + "73442 test@test.com\ntype " + Login + "73488 test1234\nclick " + Login + "73412\nwait 45\n";

    /// <summary>
    /// Opens the list, picks the stage <paramref name="stage"/> (CampaignStageConfig order: Strike, Lead, Knockout,
    /// Stage1) and its level, starts it, shows the battle after 4 s and again after the flight to the map's end.
    /// </summary>
    static string FlyStage(int stage) =>
        LogIn + "click GameMain/1-BasePanel/MainPanel(Clone)/Setting\nwait 20\nclick " + List + "TogParent/BigToggle0/ApplicationItemPrefabLittle(Clone)#" + stage
        + "\nwait 10\nclick " + List + "ApplicationItemPrefab(Clone)#0\nwait 10\nshow\nclick " + Ready + "InfoTitle/Posters/StartButton\nwait 120\nshow\nwait 230\nshow";

    /// <summary>The text of the <paramref name="k"/>-th `show` (0-based).</summary>
    static string Show(string output, int k) => output.Split("> show")[k + 1];

    [Fact]
    public void AStrafeLevelCountsItsTargetsAndFinishesOnItsDestructionStars()
    {
        using var session = new PlayerSession();
        string output = session.Play(FlyStage(0));

        Assert.Contains("ModeText \"Strafe\"", Show(output, 0));
        // Strafing: the destruction ratio and the enemy count, and the player's doubled HP.
        string battle = Show(output, 1);
        Assert.Contains("starNum \"destroy_ratio\"", battle);
        Assert.Contains("Stage \"BattleUI_EnemyCount\"", battle);
        Assert.Contains("\"2000/2000\"", battle);
        // The race path's end finishes it, won on the destruction-rate stars (Value1 0: with nothing destroyed, one).
        Assert.Contains("Self finished", output);
        Assert.Contains("FinishLevel HexiStrafe", output);
        Assert.Contains("<- ReqSingleGameEnd { \"result\": { \"totalTime\":", session.ServerLog);
        Assert.Contains("\"singleID\": \"HexiStrafe\"", session.ServerLog);
        Assert.Contains("\"gold\": 150, \"exp\": 80, \"basicStars\": 1", session.ServerLog);
    }

    [Fact]
    public void ALeadLevelShowsTheLeadTimeAndRunsToTheFinish()
    {
        using var session = new PlayerSession();
        string output = session.Play(FlyStage(1));

        Assert.Contains("ModeText \"Lead\"", Show(output, 0));
        // NPC dominate: the star bar counts the time in the lead, not the destruction ratio.
        string battle = Show(output, 1);
        Assert.Contains("starNum \"destroy_lead_time\"", battle);
        Assert.DoesNotContain("destroy_ratio", battle);
        Assert.Contains("FinishLevel HexiLead", output);
        Assert.Contains("\"singleID\": \"HexiLead\"", session.ServerLog);
        Assert.Contains("\"basicStars\": 1", session.ServerLog);
    }

    [Fact]
    public void AKnockoutLevelRunsToTheFinish()
    {
        using var session = new PlayerSession();
        string output = session.Play(FlyStage(2));

        Assert.Contains("ModeText \"Knockout\"", Show(output, 0));
        Assert.DoesNotContain("starNum \"destroy", Show(output, 1));
        Assert.Contains("Self finished", output);
        Assert.Contains("FinishLevel HexiKnockout", output);
        Assert.Contains("<- ReqSingleGameEnd { \"result\": { \"totalTime\":", session.ServerLog);
        Assert.Contains("\"singleID\": \"HexiKnockout\"", session.ServerLog);
    }
}
