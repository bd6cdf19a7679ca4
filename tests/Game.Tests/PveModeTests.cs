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
    /// Boss, Stage1) and its level, starts it, shows the battle after 4 s and again after the flight to the map's end.
    /// </summary>
    static string FlyStage(int stage) => StartStage(stage) + "wait 120\nshow\nwait 230\nshow";

    /// <summary>The text of the <paramref name="k"/>-th `show` (0-based).</summary>
    static string Show(string output, int k) => output.Split("> show")[k + 1];

    /// <summary>Opens the list, picks the stage's level, reads its brief (show 0) and starts it.</summary>
    static string StartStage(int stage) =>
        LogIn + "click GameMain/1-BasePanel/MainPanel(Clone)/Setting\nwait 20\nclick " + List + "TogParent/BigToggle0/ApplicationItemPrefabLittle(Clone)#" + stage
        + "\nwait 10\nclick " + List + "ApplicationItemPrefab(Clone)#0\nwait 10\nshow\nclick " + Ready + "InfoTitle/Posters/StartButton\n";

    [Fact]
    public void AStrafeLevelsTurretAndNpcsFireAndFallToTheOwnMissilesAndItFinishesOnItsDestructionStars()
    {
        using var session = new PlayerSession();
        // The strike course (M002): a missile turret ahead; the NPCs come from 10 s of flight on; its end after about 25 s.
        string output = session.Play(StartStage(0) + "wait 250\nshow\nwait 640\nshow");

        Assert.Contains("ModeText \"Strafe\"", Show(output, 0));
        // Strafing: the destruction ratio and the enemy count. The turret's missile has hit the own (doubled) HP, and
        // the own locked missiles have brought the turret down: it is gone and the kill count is one.
        string battle = Show(output, 1);
        Assert.Matches("starNum \"Destroyed: [^\"]*[0-9]+%", battle);
        Assert.Matches("Stage \"of [0-9]+ enemies\"", battle);
        Assert.Matches("Text \"1[0-9]{3}/2000\"", battle);
        Assert.DoesNotContain("MisileTrun", battle);
        Assert.Contains("Name \"1\"", battle);
        // Then NPCs spawn on the path and fall to the own missiles too (kills: the player's own NPC kills), and the
        // path's end finishes it, won on the destruction-rate stars.
        Assert.Contains("Self finished", output);
        Assert.Contains("FinishLevel HexiStrafe", output);
        Assert.Matches("<- ReqSingleGameEnd \\{ \"result\": \\{ \"totalTime\": [0-9]+, \"distance\": 6, \"kill\": [1-9], \"killRate\": [1-9]", session.ServerLog);
        Assert.Contains("\"singleID\": \"HexiStrafe\"", session.ServerLog);
        Assert.Matches("\"gold\": 150, \"exp\": 80, \"basicStars\": [1-3]", session.ServerLog);
    }

    [Fact]
    public void ALeadLevelShowsTheLeadTimeAndRunsToTheFinish()
    {
        using var session = new PlayerSession();
        string output = session.Play(FlyStage(1));

        Assert.Contains("ModeText \"Lead\"", Show(output, 0));
        // NPC dominate: the star bar counts the time in the lead, not the destruction ratio.
        string battle = Show(output, 1);
        Assert.Matches("starNum \"Time in the lead: [^\"]*[0-9]+s", battle);
        Assert.DoesNotContain("Destroyed:", battle);
        Assert.Contains("FinishLevel HexiLead", output);
        // The short course (M000) gives no lead (leading takes 30 ahead of the second): no lead time, so by the lead
        // rule (Value1 1 s) the won level gets its award and no star.
        Assert.Contains("\"distance\": 1 }, \"singleID\": \"HexiLead\" }", session.ServerLog);
        Assert.Contains("\"gold\": 150, \"exp\": 80", session.ServerLog);
        Assert.DoesNotContain("\"basicStars\"", session.ServerLog);
    }

    [Fact]
    public void AKnockoutLevelKnocksOutTheLastPlaneAtTheFirstRoundsEndAndRunsToTheFinish()
    {
        using var session = new PlayerSession();
        // The long course (M001): the first knockout comes 43 s after the start (prewarm, round and start wait), just
        // before the own aircraft reaches the path's end.
        string output = session.Play(StartStage(2) + "wait 1380\nshow\nwait 330\nshow");

        Assert.Contains("ModeText \"Knockout\"", Show(output, 0));
        string battle = Show(output, 1);
        Assert.DoesNotMatch("starNum \"(Destroyed|Time in the lead)", battle);
        // The rank list's second place has a name text of its own.
        Assert.Matches("Playername1 \"[^\"]+\"", battle);
        // The knockout countdown (KnockOutCoutDown's ticks) and the last plane (a slower SJ-2) knocked out in the news.
        Assert.Matches("ChatContent_Template \"<color=#FFFFFF>Elimination in [0-9]+s</color>\"", battle);
        Assert.Contains("ChatContent \"<color=#FF28FF>SJ-2 Raptor</color><color=#FFFFFF>attention.please</color>\"", battle);
        Assert.DoesNotContain("Self finished", output.Substring(0, output.IndexOf(battle)));
        Assert.Contains("Self finished", output);
        Assert.Contains("FinishLevel HexiKnockout", output);
        Assert.Contains("<- ReqSingleGameEnd { \"result\": { \"totalTime\":", session.ServerLog);
        Assert.Contains("\"singleID\": \"HexiKnockout\"", session.ServerLog);
    }

    [Fact]
    public void ABossLevelEndsWhenTheOwnGunHasShotTheKeeperDown()
    {
        using var session = new PlayerSession();
        string output = session.Play(FlyStage(3) + "\nwait 200\nshow");

        Assert.Contains("ModeText \"Boss\"", Show(output, 0));
        // The keeper flies ahead of the lane; the gun locks on it and each cannon shell takes a flat 120 of its 5000,
        // and the level goes on while it is up.
        int hp = int.Parse(System.Text.RegularExpressions.Regex.Match(Show(output, 2), "starNum \"Keeper HP <color=#FFFFFF>(-?[0-9]+)</color>\"").Groups[1].Value);
        Assert.True(hp > 0 && hp < 5000 && (5000 - hp) % 120 == 0, "keeper HP " + hp);
        Assert.True(output.IndexOf("Self finished") > output.IndexOf(Show(output, 2)));
        // The last shell downs it (5000 - 42 x 120), it breaks up, and three seconds later the level is won.
        Assert.Contains("starNum \"Keeper HP <color=#FFFFFF>-40</color>\"", Show(output, 3));
        Assert.Contains("405-fracture(Clone)", Show(output, 3));
        int down = output.IndexOf("[Log] 405 Cannon");
        Assert.True(down > 0 && down < output.IndexOf("Self finished"));
        Assert.Contains("FinishLevel HexiBoss", output);
        Assert.Contains("<- ReqSingleGameEnd { \"result\": { \"totalTime\":", session.ServerLog);
        Assert.Contains("\"singleID\": \"HexiBoss\"", session.ServerLog);
        Assert.Contains("\"gold\": 150, \"exp\": 80", session.ServerLog);
    }
}
