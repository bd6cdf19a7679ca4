using System.Globalization;
using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests;

/// <summary>
/// Team and PvP jobs (42-50): create a team, invite a friend, answer the invite, the team lobby (ready, quick chat),
/// start and cancel matching, leave the team; fly a PvP race on the battle server, leave it early, come back into it
/// after a new log-in; in a race, one player's actions reach the other's client. Two players are the seeded accounts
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

    /// <summary>The team panel's first map toggle (M000, whose race is over in seconds): without a choice the server draws any enabled map.</summary>
    const string FirstMap = $"click {Ready}/_chooseToggleList(Clone)#0\n";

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
            "click GameMain/2-PopPanel/MatchProgressNode/_cancelBtn\nwait 10\nshow\n" + $"click {Ready}/_leftItemExpandNodeTriggerBtn\nwait 3\nshow");

        Assert.Contains("<- ReqCreateTeam { }", session.ServerLog);
        List<string> team = Shown(output, 0), matching = Shown(output, 1), cancelled = Shown(output, 2), chart = Shown(output);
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
        // The panel's day chart: the day's scoring rounds, and the day cycle's six award rows (RankAwardConfig day1-6).
        Assert.Contains(Ready + "/Title/_matchBtn/_matchRoundText \"Scoring races today: <color=#FFD642>0/5</color>\"", team);
        Assert.Equal(6, chart.Count(l => l.StartsWith("GameMain/2-PopPanel/BrokenLinePopup(Clone)/Middle/Plane") && l.Contains("/gold \"")));
        Assert.Contains("GameMain/2-PopPanel/BrokenLinePopup(Clone)/Middle/Plane7/gold \"200\"", chart);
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
        Assert.Contains(Choose + "/Text \"Tester invites you to join the team. Join?\"", Shown(b));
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

    /// <summary>The owner and the invited friend race on the first map; the friend's client hears the owner finish.</summary>
    [Fact]
    public void AMatchedTeamFliesTheRaceSeesTheResultsAndReturnsToItsPanel()
    {
        using var session = new PlayerSession(true, "--seed-friends", "--match-wait", "1");
        // The friend is ready before the owner matches (and starts a second earlier), so it waits longer for the results.
        var (output, b) = PlayBoth(session,
            LogIn("test@test.com") + CreateTeam + InviteFriend + "wait 150\n" + FirstMap + Match + "wait 340\nshow\n" +
                $"click {Over}/49432\nwait 110\nclick {Over}/51436\nwait 25\nshow",
            LogIn("friend@test.com") + WaitAndAccept + Match + "wait 440\nshow");

        Assert.Contains("=> NtfBattleLoad { \"mapId\": \"M000\"", session.ServerLog);
        Assert.Contains("<- ReqVerifyBattle { \"battleId\": \"1\", \"playerId\": \"10001\"", session.ServerLog);
        Assert.Contains("=> NtfBattleStart", session.ServerLog);
        Assert.Equal(2, session.ServerLog.Split("=> NtfFinishLine { \"idfrom\": \"10001\"").Length - 1);
        Assert.Matches("=> NtfBattleEnd \\{ \"award\": \\[ .*\"id\": \"10001\"", session.ServerLog);
        Assert.Contains("Scene loaded: Battle", output);
        Assert.Contains("Self finished", output);
        // The results' row of the owner (its place among the friend and the AI planes).
        string Row(List<string> shown) => shown.Find(l => l.StartsWith(Over + "/49780") && l.EndsWith("/Player/Name \"Tester\"")).Split("/Player/")[0];
        List<string> results = Shown(output, -2);
        Assert.Contains(Row(results) + "/Self", results);
        List<string> lobby = Shown(output);
        Assert.DoesNotContain(Over, lobby);
        Assert.Contains(Slots + "0/_playerNameText \"Tester\"", lobby);

        // The friend's client: the owner's finish (NtfFinishLine) finishes its aircraft there, with the server's time in the
        // results (kept in seconds as a float: the last millisecond may be lost).
        Assert.Contains("Tester finish", b);
        int time = int.Parse(Regex.Match(session.ServerLog, "=> NtfFinishLine \\{ \"idfrom\": \"10001\", \"distance\": [0-9]+, \"totalTime\": ([0-9]+)").Groups[1].Value);
        List<string> friend = Shown(b);
        Match score = Regex.Match(friend.Find(l => l.StartsWith(Row(friend) + "/Score ")), "\"([0-9]+)'([0-9]+)\"([0-9]+)\"$");
        int Part(int g) => int.Parse(score.Groups[g].Value);
        Assert.InRange((Part(1) * 60 + Part(2)) * 1000 + Part(3), time - 1, time);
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

    /// <summary>
    /// The owner and the invited friend race on the long map (the team panel's second map toggle), so the race outlasts the
    /// owner's actions from the battle screen: steering with the rocker, boost, a double tap on dodge, the loadout's emoji,
    /// the two skills the debug key F3 puts into the slots fired from their buttons, and a dive into the ground under its
    /// lane, whose hits the server counts down to a death, and the respawn. The battle server passes each on to the
    /// friend's client, which replays it on the owner's aircraft.
    /// </summary>
    [Fact]
    public void InAPvpRaceTheOwnersActionsReachTheFriendsClient()
    {
        const string Shop = "GameMain/1-BasePanel/ShopPanel(Clone)/EmojiPanel/";
        const string Emoji = Shop + "ScrollView/ViewPort/Content/ApplicationItemEmojiItem(Clone)";
        const string Controls = "GameMain/1-BasePanel/BattlePanel(Clone)/Controls/RightContainer/";
        const string Owner = "AircraftRoot/Tester";
        using var session = new PlayerSession(true, "--seed-friends", "--match-wait", "1");
        var (a, b) = PlayBoth(session,
            LogIn("test@test.com") + $"click GameMain/1-BasePanel/MainPanel(Clone)/Bottom/ShopButton\nwait 5\nclick {Emoji}\ndrag {Emoji} {Shop}Panel/Pos0\nwait 10\n" +
                "click GameMain/2-PopPanel/TitlePanel(Clone)/TitleContext/BackBtn\nwait 5\n" + CreateTeam + InviteFriend + "wait 150\n" +
                $"click {Ready}/_chooseToggleList(Clone)#1\n" + Match + "wait 200\n" +
                $"drag {Controls}Rocker 600,300\nwait 1\ndrag {Controls}Rocker 640,300\nwait 20\n" +
                $"click {Controls}btn_SpeedUp\nclick {Controls}btn_Avoid\nclick {Controls}btn_Avoid\nclick GameMain/1-BasePanel/BattlePanel(Clone)/Weapon2/Emoji0\n" +
                $"key F3\nwait 2\nclick {Controls}btn_LeftOp\nwait 2\nclick {Controls}btn_Right\nwait 10\n" +
                $"drag {Controls}Rocker 600,300\nwait 1\ndrag {Controls}Rocker 600,260\nwait 250",
            LogIn("friend@test.com") + $"wait 150\nclick {Choose}/BtnOk\nwait 20\n" + Match + $"wait 230\nkey F12\nwhere {Owner}\nwait 120\nwhere {Owner}\nshow\nwait 110\nshow\nwait 100");

        string log = session.ServerLog;
        int Relayed(string message) => log.Split("=> " + message).Length - 1;
        Assert.Contains("=> NtfBattleLoad { \"mapId\": \"M001\"", log);
        // Boost and dodge go to the server, which holds the energy in PvP (the dodge, short of it, fails for both clients).
        Assert.Contains("<- NtfTurbo { \"playerID\": \"10001\", \"speedUpLeave\": 1 }", log);
        Assert.Equal(2, Relayed("NtfEscape { \"playerID\": \"10001\""));
        Assert.Equal(1, Relayed("NtfDoAction { \"idfrom\": \"10001\", \"actionId\": \"fireworks\", \"parameter\": \"EmojiPack1_Thumb\" }"));
        // Both slots fire (F3's cannon and missile, or what a power-up on the lane put there first).
        Assert.True(Relayed("NtfStartUseItem { \"idfrom\": \"10001\"") >= 2);
        // The shots' end reaches the friend too: flown out (NtfItemDisappear) or a hit (NtfItemResult), as the race's positions fell.
        Assert.True(Relayed("NtfItemDisappear { \"targetID\": \"10001\"") + Relayed("NtfItemResult { \"idfrom\": \"10001\"") >= 1);
        // The crash: the owner's client reports each hit of the ground, the server takes MaxCollisionDamage off its hit points
        // for both clients, and at 0 everyone hears the death; the owner's client brings the aircraft back.
        Assert.Contains("<- NtfCollision { \"idfrom\": \"-1\", \"idto\": { \"objectGuid\": \"10001\" }, \"strength\": 1000 }", log);
        Assert.Equal(2, Relayed("NtfCollision { \"idfrom\": \"-1\", \"idto\": { \"objectGuid\": \"10001\", \"hp\": 900,"));
        Assert.Equal(2, Relayed("NtfDeath { \"idfrom\": \"10001\""));
        Assert.Equal(1, Relayed("NtfRelive { \"idfrom\": \"10001\""));

        // Steering: the owner's aircraft on the friend's client moves on and turns right.
        MatchCollection at = Regex.Matches(b, Regex.Escape(Owner) + @" at \(([-0-9.]+), [-0-9.]+, ([-0-9.]+)\) facing \(([-0-9.]+),");
        float F(int k, int g) => float.Parse(at[k].Groups[g].Value, CultureInfo.InvariantCulture);
        Assert.True(F(1, 2) > F(0, 2) && F(1, 3) > 0f, string.Join(" / ", at));
        List<string> friend = Shown(b, 0), dead = Shown(b);
        // A line of the friend's F12 overlay: the aircraft's stat (HP, Energy) as that client holds it.
        string Stat(string name, string stat)
        {
            string line = dead.Find(l => l.Contains("/Attr/Line") && l.EndsWith($" \"{name}\"")).Split(" \"")[0];
            return dead.Find(l => l.StartsWith(line + "/" + stat + " "));
        }
        int Energy(string name) => int.Parse(Regex.Match(Stat(name, "Energy"), "Energy:([0-9]+)/").Groups[1].Value);
        // The owner's aircraft is dead on the friend's client, its energy the server's, charged by the crash's hits (above the friend's).
        Assert.Contains("[Aircraft] Tester [HP,100/0]", b);
        Assert.EndsWith(" \"HP:0/1000\"", Stat("Tester", "HP"));
        Assert.True(Energy("Tester") > Energy("Wingmate"));
        Assert.Contains(Owner + "/42454(Clone)/Firework", friend);
        Assert.DoesNotContain("AircraftRoot/Wingmate/42454(Clone)/Firework", friend);
        Assert.Matches("Tester play a remote skill [^,]+, index: 1", b);
        Assert.Matches("Tester play a remote skill [^,]+, index: 2", b);
        Assert.Contains("OnPlayerRelive unit is null,idfrom Tester", b);
        Assert.DoesNotContain("KeyNotFoundException", b);
        // The wreck's armour pack, numbered by the server apart from the map's power-ups, lies on both clients.
        Assert.DoesNotContain("ArgumentException", a + b);
    }

    [Fact]
    public void LoggingInAgainDuringTheRaceBringsThePlayerBackIntoIt()
    {
        using var session = new PlayerSession(true, "--match-wait", "1");
        session.Play(LogIn("test@test.com") + CreateTeam + FirstMap + Match + "wait 130");
        string output = session.Play(LogIn("test@test.com") + "wait 260\nshow");

        Assert.Equal(2, session.ServerLog.Split("=> NtfBattleLoad").Length - 1);
        Assert.Contains("=> NtfReconnectBattle { \"playerId\": \"10001\", \"battleId\": \"1\"", session.ServerLog);
        Assert.Contains("Tester reconnected", output);
        Assert.Contains("Self finished", output);
        Assert.Contains("=> NtfFinishLine { \"idfrom\": \"10001\"", session.ServerLog);
        Assert.Contains(Over + "/497800/Player/Name \"Tester\"", Shown(output));
    }
}
