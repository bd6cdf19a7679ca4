using System.Diagnostics;
using Xunit;

namespace Game.Tests;

/// <summary>
/// PvE jobs: the F6 test flight, choosing a campaign level and reading its brief (a locked one cannot be chosen),
/// flying it to the end (the race mode of the shipped level) and the server's award, restart and quit from the pause
/// menu, and the settlement kept on the device when the server could not take it.
/// </summary>
[Collection("Player")]
public class PveTests
{
    const string Login = "GameMain/1-BasePanel/LoginPanel(Clone)/73306/";
    const string List = "GameMain/1-BasePanel/GamePersonalPanel(Clone)/Container_Right/TogParent/";
    const string Ready = "GameMain/1-BasePanel/PersonalReadyPanel(Clone)/";
    const string Pause = "GameMain/2-PopPanel/GamePause(Clone)/Background/Chaofan/";

    static string LogIn(string account) =>
        "wait 30\ntype " + Login + "73442 " + account + "\ntype " + Login + "73488 test1234\nclick " + Login + "73412\nwait 45\n";

    /// <summary>The lobby's campaign button opens the level list.</summary>
    const string OpenList = "click GameMain/1-BasePanel/MainPanel(Clone)/Setting\nwait 20\n";

    /// <summary>The k-th level of the list (CampaignConfig order: HexiRace, StrangeMeeting, TestPVE), then its brief.</summary>
    static string Pick(int k) => "click " + List + "ApplicationItemPrefab(Clone)#" + k + "\nwait 10\n";

    /// <summary>Start on the brief: ReqSingleGameStart, the battle loads, the start countdown and a flight to the map's end.</summary>
    const string StartAndFly = "click " + Ready + "InfoTitle/Posters/StartButton\nwait 260\n";

    /// <summary>Start, and pause once the battle runs.</summary>
    const string StartAndPause = "click " + Ready + "InfoTitle/Posters/StartButton\nwait 90\nclick GameMain/1-BasePanel/BattlePanel(Clone)/Pause\nwait 3\n";

    /// <summary>The lines of the last `show` from the object <paramref name="name"/> down to the next object at its depth or above.</summary>
    static string Shown(string output, string name) => PlayerSession.Subtree(output.Substring(output.LastIndexOf("> show")), name);

    [Fact]
    public void F6OnTheLoginScreenFliesTheTestMapToItsEndWithoutTheServer()
    {
        using var session = new PlayerSession();
        string output = session.Play("wait 60\nkey F6\nwait 260\nshow");

        Assert.Contains("Scene loaded: Battle", output);
        Assert.Contains("StartLevel TestPVE", output);
        // The map from the debug dropdown's default (the first map) carries the race path to its end.
        Assert.Contains("Distance 1", output);
        Assert.Contains("Self finished", output);
        Assert.Contains("BattlePanel(Clone)", output);
        // A test flight reports nothing.
        Assert.DoesNotContain("ReqSingleGame", session.ServerLog);
        Assert.DoesNotContain("FinishLevel", output);
    }

    [Fact]
    public void TheListShowsTheLevelsAndTheBriefOfAnOpenOneAndALockedOneCannotBeChosen()
    {
        using var session = new PlayerSession();
        string output = session.Play(LogIn("test@test.com") + OpenList + Pick(1) + "show\n" + Pick(0) + "show");

        string list = Shown(output.Substring(0, output.LastIndexOf("> show")), "GamePersonalPanel(Clone)");
        Assert.Contains("Label \"First Flight\"", list);
        Assert.Contains("StarText2 \"0/15\"", list);
        Assert.Contains("Name \"Race\"", list);
        // The second level waits for a star on the first: no mode, the lock bar, and clicking it opens nothing.
        Assert.Contains("AddBar", list);
        Assert.DoesNotContain("PersonalReadyPanel(Clone)", output.Substring(0, output.LastIndexOf("> show")));

        string brief = Shown(output, "PersonalReadyPanel(Clone)");
        Assert.Contains("mapText \"Hexi Canyon\"", brief);
        Assert.Contains("ModeText \"Race\"", brief);
        Assert.Contains("Text \"Reach the finish line first.\"", brief);
        Assert.Contains("EnemyNum \"Enemies: 7\"", brief);
        Assert.Contains("Talk \"获得本次作战的胜利\"", brief);
        Assert.DoesNotContain("ReqSingleGameStart", session.ServerLog);
    }

    [Fact]
    public void FlyingALevelToItsEndShowsTheResultAndTheServerAwardsItsStars()
    {
        using var session = new PlayerSession();
        // The result screen follows the finish animation; its continue area turns to the award.
        string output = session.Play(LogIn("test@test.com") + OpenList + Pick(0) + StartAndFly + "wait 90\nshow\n"
            + "click GameMain/1-BasePanel/BattleOverPanel(Clone)/49432\nwait 150\nshow");

        Assert.Contains("<- ReqSingleGameStart { \"campaignId\": \"HexiRace\" }", session.ServerLog);
        Assert.Contains("StartLevel HexiRace", output);
        Assert.Contains("FinishLevel HexiRace", output);
        Assert.Matches("<- ReqSingleGameEnd \\{ \"result\": \\{ \"totalTime\": [1-9]", session.ServerLog);
        // VICTORY and no loss (SURVIVENUM 0): one basic star and the first extra, the level's gold and experience.
        Assert.Contains("\"gold\": 200, \"exp\": 100, \"basicStars\": 1, \"extraStars1\": 1", session.ServerLog);
        Assert.Contains("Single game end acknowledged", output);
        string ranks = output.Substring(0, output.LastIndexOf("> show"));
        ranks = ranks.Substring(ranks.LastIndexOf("> show"));
        Assert.Contains("BattleOverPanel(Clone)", ranks);
        Assert.Contains("Name \"Tester\"", ranks);
        // The award page: the gold (counted up) and the experience (between its two hidden-string parts) the server gave.
        string award = output.Substring(output.LastIndexOf("> show"));
        Assert.Contains("51504 \"200\"", award);
        Assert.Contains("50874 \"5094410050950\"", award);
        // The experience brings the Tester to level 2, which the level-up that follows the award names.
        Assert.Contains("player \"Player level: 2\"", award);

        // At the next visit the list lights the level's two stars and opens the next level.
        output = session.Play(LogIn("test@test.com") + OpenList + "show");
        string list = Shown(output, "GamePersonalPanel(Clone)");
        Assert.Contains("StarText2 \"2/15\"", list);
        Assert.Equal(2, list.Split("Light").Length - 1);
        Assert.Contains("Name \"Training\"", list);
    }

    [Fact]
    public void RestartFromThePauseMenuAsksTheServerAgainAndReloadsTheBattle()
    {
        using var session = new PlayerSession();
        string output = session.Play(LogIn("test@test.com") + OpenList + Pick(0) + StartAndPause + "click " + Pause + "BtnMenu\nwait 90\nshow");

        Assert.Equal(2, session.ServerLog.Split("<- ReqSingleGameStart { \"campaignId\": \"HexiRace\" }").Length - 1);
        Assert.Equal(2, output.Split("Scene loaded: Battle").Length - 1);
        Assert.Equal(2, output.Split("StartLevel HexiRace").Length - 1);
        Assert.Contains("BattlePanel(Clone)", Shown(output, "1-BasePanel"));
        Assert.DoesNotContain("ReqSingleGameEnd", session.ServerLog);
    }

    [Fact]
    public void QuitFromThePauseMenuReportsTotalTimeMinusOneAndReturnsToTheLobby()
    {
        using var session = new PlayerSession();
        string output = session.Play(LogIn("test@test.com") + OpenList + Pick(0) + StartAndPause + "click " + Pause + "Background/BattlePause/BtnExit\nwait 45\nshow");

        Assert.Contains("<- ReqSingleGameEnd { \"result\": { \"totalTime\": -1 }, \"singleID\": \"HexiRace\" }", session.ServerLog);
        Assert.Contains("FailLevel HexiRace", output);
        // Back in the lobby the level's brief opens again, as after a lost flight.
        Assert.Contains("Scene loaded: Main", output);
        Assert.Contains("PersonalReadyPanel(Clone)", Shown(output, "1-BasePanel"));
        // A quit records nothing.
        Assert.DoesNotContain("NtfCampaignList { \"list\"", session.ServerLog);
    }

    [Fact]
    public void ASettlementTheServerDidNotTakeIsKeptAndSentAgainAtTheNextLogIn()
    {
        using var session = new PlayerSession();
        var flight = Task.Run(() => session.Play(LogIn("test@test.com") + OpenList + Pick(0) + StartAndFly));
        // The server restarts once the battle is allowed: the client reconnects but is not logged in again when
        // the flight, which goes on meanwhile, ends.
        var watch = Stopwatch.StartNew();
        while (!session.ServerLog.Contains("-> AckSingleGameStart") && watch.Elapsed.TotalSeconds < 60)
            Thread.Sleep(50);
        session.StopServer();
        session.StartServer();
        string output = flight.Result;
        Assert.Contains("FinishLevel HexiRace", output);
        Assert.DoesNotContain("<- ReqSingleGameEnd", session.ServerLog);

        session.Play(LogIn("test@test.com") + "wait 15");
        Assert.Matches("<- ReqSingleGameEnd \\{ \"result\": \\{ \"totalTime\": [1-9][^}]*\\}, \"singleID\": \"HexiRace\" \\}", session.ServerLog);
        Assert.Contains("=> NtfCampaignList { \"list\": [ { \"id\": \"HexiRace\", \"basicStars\": 1", session.ServerLog);
    }
}
