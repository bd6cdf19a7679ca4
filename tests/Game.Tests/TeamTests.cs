using Xunit;

namespace Game.Tests;

/// <summary>
/// Team and PvP jobs (42-50): create a team, invite a friend, answer the invite, the team lobby (ready, quick chat),
/// start and cancel matching, leave the team; fly a PvP race on the battle server, leave it early, come back into it
/// after a new log-in. Two players are the seeded accounts
/// test@test.com (Tester, id 10001, the team's owner) and friend@test.com (Wingmate, id 10002), made friends by
/// --seed-friends (an invite goes to friends only).
/// </summary>
[Collection("Player")]
public class TeamTests
{
    const string Login = "GameMain/1-BasePanel/LoginPanel(Clone)/73306";
    const string Ready = "GameMain/1-BasePanel/MultiplayerReadyPanel(Clone)";
    const string Slots = Ready + "/PlayerListNode/_playerItemList";
    const string Invite = "GameMain/2-PopPanel/InvitePanel(Clone)/InvitePanel/Text/InvitePanelListBg/ScrollView/InvitePanelList/ApplicationItemInvitePanelItem(Clone)";
    const string InviteClose = "GameMain/2-PopPanel/InvitePanel(Clone)/InvitePanel/InvitePanelListBg/BtnCopyRoomCode";
    const string Choose = "GameMain/2-PopPanel/ChoosePopup(Clone)";
    const string Hint = "GameMain/3-TopPanel/HintPopup(Clone)/ApplicationItemPopup_Hint(Clone)/Text";
    const string Over = "GameMain/1-BasePanel/BattleOverPanel(Clone)";

    static string LogIn(string account) => $"type {Login}/73442 {account}\ntype {Login}/73488 test1234\nclick {Login}/73412\nwait 60\n";

    /// <summary>The lobby's Team button: ReqCreateTeam, then the team panel.</summary>
    const string CreateTeam = "click GameMain/1-BasePanel/MainPanel(Clone)/TeamButton\nwait 15\n";

    /// <summary>The owner invites the friend from the second place's invite button; the friend accepts after the invite arrived.</summary>
    const string InviteFriend = $"click {Slots}1/EmptyNode\nwait 15\nclick {Invite}/imgBg\n";
    const string WaitAndAccept = $"wait 120\nclick {Choose}/BtnOk\nwait 20\n";

    /// <summary>The owner's Match button (a member's is Ready); the race follows --match-wait seconds later.</summary>
    const string Match = $"click {Ready}/Title/_matchBtn\n";

    /// <summary>
    /// What the <paramref name="n"/>-th `show` of the output printed (from the end when negative), one active object a
    /// line as its path from a root, with its text in quotes.
    /// </summary>
    static List<string> Shown(string output, int n = -1)
    {
        string[] shows = output.Split("> show\n");
        var paths = new List<string>();
        var stack = new List<string>();
        foreach (string line in shows[n < 0 ? shows.Length + n : n + 1].Split('\n'))
        {
            if (line.StartsWith("> ") || line.StartsWith("["))
                break;
            if (line.Trim().Length == 0)
                continue;
            int depth = (line.Length - line.TrimStart(' ').Length) / 2;
            string name = line.Trim();
            int text = name.IndexOf(" \"", StringComparison.Ordinal);
            stack.RemoveRange(depth, stack.Count - depth);
            stack.Add(text < 0 ? name : name.Substring(0, text));
            paths.Add(string.Join("/", stack) + (text < 0 ? "" : name.Substring(text)));
        }
        return paths;
    }

    static (string, string) PlayBoth(PlayerSession session, string first, string second)
    {
        var other = Task.Run(() => session.Play(second, second: true));
        Thread.Sleep(1000);
        return (session.Play(first), other.Result);
    }

    [Fact]
    public void TheTeamButtonCreatesATeamWhoseMatchingStartsAndIsCancelled()
    {
        using var session = new PlayerSession(true, "--match-wait", "60");
        string output = session.Play(LogIn("test@test.com") + CreateTeam + "show\n" + Match + "wait 10\nshow\n" +
            "click GameMain/2-PopPanel/MatchProgressNode/_cancelBtn\nwait 10\nshow");

        Assert.Contains("<- ReqCreateTeam { }", session.ServerLog);
        List<string> team = Shown(output, 0), matching = Shown(output, 1), cancelled = Shown(output);
        Assert.Contains(Slots + "0/_playerNameText \"Tester\"", team);
        Assert.Contains(Slots + "1/EmptyNode", team);
        Assert.Contains(Ready + "/Title/_matchBtn/_Text \"ID_btn_match\"", team);
        Assert.Contains("-> AckTeamMatch { \"waitSeconds\": 60 }", session.ServerLog);
        Assert.DoesNotContain(Ready + "/Title/_matchBtn", matching);
        Assert.Contains("GameMain/2-PopPanel/MatchProgressNode/_cancelBtn", matching);
        Assert.Contains("=> NtfQuitMatch { \"failError\": \"Quit\" }", session.ServerLog);
        Assert.Contains("Match stopped: cancelled", output);
        Assert.Contains(Ready + "/Title/_matchBtn", cancelled);
        Assert.DoesNotContain("GameMain/2-PopPanel/MatchProgressNode", cancelled);
        Assert.DoesNotContain("NtfBattleLoad", session.ServerLog);
    }

    [Fact]
    public void AnInviteReachesTheFriendWhoseRefusalTheOwnerHears()
    {
        using var session = new PlayerSession(true, "--seed-friends");
        var (a, b) = PlayBoth(session,
            LogIn("test@test.com") + CreateTeam + InviteFriend + "wait 5\nshow\nwait 100\nshow",
            LogIn("friend@test.com") + "wait 120\nshow\n" + $"click {Choose}/BtnCancel\nwait 20");

        Assert.Contains("<- ReqInviteFriend { \"playerId\": \"10002\", \"teamId\": \"1\" }", session.ServerLog);
        Assert.Contains("=> NtfFriendNews { \"playerId\": \"10001\", \"name\": \"Tester\", \"news\": \"InviteGame\", \"teamId\": \"1\" }", session.ServerLog);
        Assert.Contains(Invite + "/TextName \"Wingmate\"", Shown(a, 0));
        Assert.Contains(Invite + "/txt_invite \"已发送\"", Shown(a, 0));
        Assert.Contains(Choose + "/Text \"UI_Feedback_4\"", Shown(b));
        Assert.Contains("<- NtfRefuseTeam { \"name\": \"Wingmate\", \"teamID\": \"1\" }", session.ServerLog);
        Assert.Contains(Hint + " \"Wingmate拒绝了您的组队邀请\"", Shown(a));
        Assert.DoesNotContain("ReqJoinTeam", session.ServerLog);
    }

    [Fact]
    public void AnAcceptedInviteJoinsTheTeamWhereReadyAndQuickChatReachTheOthersUntilTheOwnerLeaves()
    {
        using var session = new PlayerSession(true, "--seed-friends");
        var (a, b) = PlayBoth(session,
            LogIn("test@test.com") + CreateTeam + InviteFriend + "wait 130\nshow\n" +
                $"click {Ready}/Title/_chatBtn\nclick {Ready}/RightItemExpandNode/ApplicationItemChooseListItem(Clone)/_Text\nwait 60\n" +
                $"click {InviteClose}\nclick GameMain/2-PopPanel/TitlePanel(Clone)/TitleContext/BackBtn\nwait 2\nshow\nclick {Choose}/BtnOk\nwait 10\nshow",
            LogIn("friend@test.com") + WaitAndAccept + "show\n" + $"click {Ready}/Title/_matchBtn\nwait 90\nshow\nwait 70\nshow");

        Assert.Contains("<- ReqJoinTeam { \"teamID\": \"1\" }", session.ServerLog);
        List<string> owner = Shown(a, 0), member = Shown(b, 0), ready = Shown(b, 1);
        Assert.Contains(Slots + "1/_playerNameText \"Wingmate\"", owner);
        Assert.Contains(Slots + "0/_playerNameText \"Tester\"", member);
        Assert.Contains(Ready + "/Title/_matchBtn/_Text \"ID_btn_quiz\"", member);
        Assert.Contains("<- NtfTeamReady { \"teamId\": \"1\", \"confirmed\": true }", session.ServerLog);
        Assert.Contains(Ready + "/Title/_matchBtn/_Text \"ID_btn_cancel\"", ready);
        Assert.Contains("<- NtfTeamChat { \"teamId\": \"1\", \"msg\": \"Ready when you are!\", \"playerId\": \"10001\" }", session.ServerLog);
        Assert.Contains(Slots + "0/PlayerItem/_Text \"Ready when you are!\"", ready);

        // The owner leaves with others in the team: confirmed first, and the team closes for the member.
        Assert.Contains(Choose + "/Text \"ID_quitTeamOwnerTips\"", Shown(a, 1));
        Assert.Contains("<- ReqAckExitTeam { \"teamID\": \"1\" }", session.ServerLog);
        Assert.Contains("GameMain/1-BasePanel/MainPanel(Clone)", Shown(a));
        Assert.DoesNotContain(Ready, Shown(a));
        Assert.Contains("\"teamState\": \"Close_team\"", session.ServerLog);
        Assert.Contains(Hint + " \"ID_InviteCanceled\"", Shown(b));
        Assert.DoesNotContain(Ready, Shown(b));
    }

    [Fact]
    public void AMatchedTeamFliesTheRaceSeesTheResultsAndReturnsToItsPanel()
    {
        using var session = new PlayerSession(true, "--match-wait", "1");
        string output = session.Play(LogIn("test@test.com") + CreateTeam + Match + "wait 340\nshow\n" +
            $"click {Over}/49432\nwait 110\nclick {Over}/51436\nwait 25\nshow");

        Assert.Contains("=> NtfBattleLoad { \"mapId\": \"M000\"", session.ServerLog);
        Assert.Contains("<- ReqVerifyBattle { \"battleId\": \"1\", \"playerId\": \"10001\"", session.ServerLog);
        Assert.Contains("=> NtfBattleStart", session.ServerLog);
        Assert.Contains("=> NtfFinishLine { \"idfrom\": \"10001\"", session.ServerLog);
        Assert.Contains("=> NtfBattleEnd { \"award\": [ { \"id\": \"10001\"", session.ServerLog);
        Assert.Contains("Scene loaded: Battle", output);
        Assert.Contains("Self finished", output);
        List<string> results = Shown(output, -2);
        Assert.Contains(Over + "/497800/Player/Name \"Tester\"", results);
        Assert.Contains(Over + "/497800/Self", results);
        List<string> lobby = Shown(output);
        Assert.DoesNotContain(Over, lobby);
        Assert.Contains(Slots + "0/_playerNameText \"Tester\"", lobby);
    }

    [Fact]
    public void LeavingARaceEarlyTellsTheBattleServerAndReturnsToTheLobby()
    {
        using var session = new PlayerSession(true, "--match-wait", "1");
        string output = session.Play(LogIn("test@test.com") + CreateTeam + Match + "wait 150\n" +
            "click GameMain/1-BasePanel/BattlePanel(Clone)/Pause\nwait 2\nshow\n" +
            "click GameMain/2-PopPanel/GamePause(Clone)/Background/NormalMatch/Background/BattlePause/BtnExit\nwait 60\nshow");

        Assert.Contains("GameMain/2-PopPanel/GamePause(Clone)/Background/NormalMatch", Shown(output, -2));
        Assert.Contains("<- NtfLeaveBattle { \"playerId\": \"10001\", \"battleId\": \"1\" }", session.ServerLog);
        Assert.DoesNotContain("NtfFinishLine { \"idfrom\": \"10001\"", session.ServerLog);
        List<string> lobby = Shown(output);
        Assert.Contains("GameMain/1-BasePanel/MainPanel(Clone)", lobby);
        Assert.DoesNotContain("GameMain/1-BasePanel/BattlePanel(Clone)", lobby);
    }

    [Fact]
    public void LoggingInAgainDuringTheRaceBringsThePlayerBackIntoIt()
    {
        using var session = new PlayerSession(true, "--match-wait", "1");
        session.Play(LogIn("test@test.com") + CreateTeam + Match + "wait 130");
        string output = session.Play(LogIn("test@test.com") + "wait 260\nshow");

        Assert.Equal(2, session.ServerLog.Split("=> NtfBattleLoad").Length - 1);
        Assert.Contains("=> NtfReconnectBattle { \"playerId\": \"10001\", \"battleId\": \"1\"", session.ServerLog);
        Assert.Contains("Tester reconnected", output);
        Assert.Contains("Self finished", output);
        Assert.Contains("=> NtfFinishLine { \"idfrom\": \"10001\"", session.ServerLog);
        Assert.Contains(Over + "/497800/Player/Name \"Tester\"", Shown(output));
    }
}
