/*
 * Drives the game through PlayerSession scripts ("wait", "type", "click", "show") against its test
 * server, then checks the printed UI dump and session.ServerLog, where "<-" marks requests the
 * client sent and "=>" marks messages the server sent. The path constants lead into the UI
 * hierarchy, and LogIn builds the log-in steps for a seeded account with its password. Several
 * tests call Play again on the same session to log in once more and check what the server kept.
 * The Player collection runs these tests one at a time.
 */
using Xunit;

namespace Game.Tests;

/// <summary>
/// Lobby and profile jobs: the lobby after a log-in, choosing the aircraft, the own profile and statistics, changing
/// nickname and avatar, copying the id, another player's profile, the score chart, the top bar and back navigation.
/// </summary>
[Collection("Player")]
public class LobbyTests
{
    /// <summary>
    /// Each constant ends in "/" so that a child name can be appended directly; the numeric names
    /// are used as they stand in the hierarchy.
    /// </summary>
    const string Login = "GameMain/1-BasePanel/LoginPanel(Clone)/73306/";
    const string Main = "GameMain/1-BasePanel/MainPanel(Clone)/";
    const string Info = "GameMain/1-BasePanel/UserInfoPanel(Clone)/UserInfoLayer/";
    const string Edit = Info + "AccountManagement/AccountGroup/";
    const string Title = "GameMain/2-PopPanel/TitlePanel(Clone)/";
    const string Tabs = "GameMain/1-BasePanel/ExternalSettingPanel(Clone)/panel/catalog/";

    /// <summary>The account log-in with a seeded account, up to the lobby.</summary>
    static string LogIn(string account) =>
        "wait 30\ntype " + Login + "73442 " + account + "\ntype " + Login + "73488 test1234\nclick " + Login + "73412\nwait 60\n";

    [Fact]
    public void LobbyShowsLevelExperienceAircraftAndMoney()
    {
        using var session = new PlayerSession();
        // Play runs the script and returns its output; "show" prints the current UI tree with its
        // texts.
        string output = session.Play(LogIn("friend@test.com") + "show");

        Assert.Contains("Scene loaded: Main", output);
        Assert.Contains("=> NtfPlayerInfo", session.ServerLog);
        Assert.Contains("LevelText \"1\"", output);
        Assert.Contains("ExperienceValue \"Wingmate\"", output);
        // The strip reads 40 of 100, as the seeded account has it.
        Assert.Contains("Strip (40/100)", output);
        Assert.Contains("AircraftText \"SJ-1 Swift\"", output);
        Assert.Contains("Money \"1K\"", output);
        // The loading cover has closed over the lobby.
        Assert.DoesNotContain("LoadingPanel(Clone)", output);
    }

    [Fact]
    public void LobbyAnnouncesAComingMaintenance()
    {
        using var session = new PlayerSession(true, "--maintenance-in", "4");
        // Logs in inline with a shorter wait after the click than LogIn uses.
        string output = session.Play("wait 30\ntype " + Login + "73442 test@test.com\ntype " + Login + "73488 test1234\nclick " + Login + "73412\nwait 40\nshow");

        Assert.Contains("\"maintainingTime\"", session.ServerLog);
        Assert.Matches("Text \"Server maintenance starts at [0-9-]+ [0-9:]+ and lasts 1 h.\"", output);
        // Within MaintainingDelayTime (5 minutes) of it, the warning that the lobby closes names those minutes.
        Assert.Contains("Text \"Server maintenance starts in 5 minutes. You will be returned to the lobby.\"", output);
    }

    [Fact]
    public async Task ASecondLogInOfTheSameAccountSendsTheFirstBackToTheLoginScreen()
    {
        using var session = new PlayerSession();
        // The first log-in runs on a background task and waits 200 after it, so that it is still
        // in the lobby when the second log-in arrives about 6 seconds later.
        var first = Task.Run(() => session.Play(LogIn("test@test.com") + "wait 200\nshow"));
        await Task.Delay(6000);
        session.Play(LogIn("test@test.com"));
        string output = await first;

        Assert.Contains("=> NtfRepeatLogin { \"errorCode\": \"RepeatLogin_Connect\" }", session.ServerLog);
        // Starts at the first lobby load; if the lobby never loaded, IndexOf gives -1 and
        // Substring throws, which fails the test.
        string kicked = output.Substring(output.IndexOf("Scene loaded: Main"));
        Assert.Contains("Scene loaded: Login", kicked);
        // LastIndexOf isolates the final show, so the login panel must be the screen the first
        // device ends on.
        Assert.Contains("LoginPanel(Clone)", kicked.Substring(kicked.LastIndexOf("> show")));
        // The first device does not log in again and push the second one out in turn.
        Assert.Equal(2, session.ServerLog.Split("<- ReqVerifyWorld").Length - 1);
    }

    [Fact]
    public void ArrowsChooseTheAircraftAndTheServerKeepsItAcrossALogIn()
    {
        using var session = new PlayerSession();
        // One press of the right arrow moves to the second aircraft, index 1.
        string output = session.Play(LogIn("friend@test.com") + "click " + Main + "AircraftPanel/RightButton\nwait 10\nshow");

        Assert.Contains("<- ReqSelectVehicle { \"vehicleId\": \"SJ-2\", \"vehicleIndex\": 1 }", session.ServerLog);
        Assert.Contains("AircraftText \"SJ-2 Raptor\"", output);

        // A fresh log-in on the same session shows whether the server kept the selection.
        output = session.Play(LogIn("friend@test.com") + "show");
        Assert.Contains("AircraftText \"SJ-2 Raptor\"", output);
    }

    [Fact]
    public void ArrowsAreHiddenWithOneAircraft()
    {
        using var session = new PlayerSession();
        string output = session.Play(LogIn("test@test.com") + "show");

        Assert.Contains("AircraftText \"SJ-1 Swift\"", output);
        // RightButton is absent from the dump, so the arrow is not shown with only one aircraft.
        Assert.DoesNotContain("RightButton", output);
    }

    [Fact]
    public void ProfileShowsTheStatisticsTheServerSent()
    {
        using var session = new PlayerSession();
        string output = session.Play(LogIn("test@test.com") + "click " + Main + "MainPanel_LOW/PersonalInfo\nwait 3\nshow\n"
            + "click " + Info + "Toggle05\nclick " + Info + "PlayerStatistics/StatisticsCycle/ToggleGroup03\nwait 2\nshow\n"
            + "click " + Info + "Toggle01\nwait 2\nclick " + Info + "Toggle05\nwait 2\nshow");
        // Splitting on "> show" gives one piece before the first show, then one piece per show:
        // three shows give four pieces, and shows[2] is the second show's output.
        string[] shows = output.Split("> show");

        Assert.Contains("NameText \"Tester\"", output);
        Assert.Contains("IDText \"ID: 10001\"", output);
        Assert.Contains("Name \"SJ-1 Swift\"", output);
        // The individual season: 12 battles, 120 points, as NtfScoreList sent them; the week 30 points.
        string single = shows[2].Substring(shows[2].IndexOf("SingleGroup"));
        Assert.Contains("ValText1 \"12\"", single);
        Assert.Contains("ValText1 \"120\"", single);
        Assert.Contains("ValText1 \"30\"", single);
        // One sub-tab on at a time; the statistics tab, left for the profile, is chosen again and opens on the campaign.
        Assert.Contains("ToggleGroup03 (on)", shows[2]);
        Assert.DoesNotContain("ToggleGroup01 (on)", shows[2]);
        Assert.Contains("Toggle05 (on)", shows[3]);
        Assert.DoesNotContain("Toggle01 (on)", shows[3]);
        Assert.Contains("CampaignGroup", shows[3]);
    }

    [Fact]
    public void NewNicknameAndAvatarAreKeptAcrossALogIn()
    {
        using var session = new PlayerSession();
        // The picked avatar item is the one the server receives as "Avatar3", and PassBtn submits
        // both the name and the avatar.
        string output = session.Play(LogIn("test@test.com") + "click " + Main + "MainPanel_LOW/PersonalInfo\nwait 3\nclick " + Info + "Toggle02\n"
            + "type " + Edit + "NameInput Ace\nclick " + Edit + "AvatarLayer/AvatarItem(Clone)#1\nclick " + Edit + "SelectedAvatarGroup/PassBtn\nwait 10\nshow");

        Assert.Contains("<- ReqChangeNickAvatar { \"name\": \"Ace\", \"avatar\": \"Avatar3\" }", session.ServerLog);
        Assert.Contains("Text \"Changes saved\"", output);

        output = session.Play(LogIn("test@test.com") + "show");
        Assert.Contains("ExperienceValue \"Ace\"", output);
        Assert.Matches("NtfPlayerInfo .*\"name\": \"Ace\", \"avatar\": \"Avatar3\"", session.ServerLog);
    }

    [Fact]
    public void EmptyOrTooLongNicknameIsRefusedByTheClient()
    {
        using var session = new PlayerSession();
        // The first "type" gives no text, so the nickname is empty; the second gives 17 letters,
        // one more than the limit.
        string output = session.Play(LogIn("test@test.com") + "click " + Main + "MainPanel_LOW/PersonalInfo\nwait 3\nclick " + Info + "Toggle02\n"
            + "type " + Edit + "NameInput\nclick " + Edit + "SelectedAvatarGroup/PassBtn\n"
            + "type " + Edit + "NameInput ABCDEFGHIJKLMNOPQ\nclick " + Edit + "AvatarLayer/AvatarItem(Clone)#1\nclick " + Edit + "SelectedAvatarGroup/PassBtn\nwait 5\nshow");

        // Over 16 characters the notice shows, also after an avatar is picked; neither name reaches the server.
        Assert.Contains("Text \"2520031001\"", output);
        // Neither attempt sends a request to the server.
        Assert.DoesNotContain("ReqChangeNickAvatar", session.ServerLog);
    }

    [Fact]
    public void CopyIdPutsThePlayerIdOnTheClipboard()
    {
        using var session = new PlayerSession();
        string output = session.Play(LogIn("test@test.com") + "click " + Main + "MainPanel_LOW/PersonalInfo\nwait 3\n"
            + "click " + Info + "UserInfoSelf/LeftGroup/IconCopyBtn");

        // The clipboard write appears in the output with the player id.
        Assert.Contains("[Clipboard] 10001", output);
    }

    [Fact]
    public void AnotherPlayersProfileOpensFromTheFriendList()
    {
        // The extra arguments start the server with friends seeded, so the friend list has an
        // entry to click.
        using var session = new PlayerSession(true, "--seed-friends");
        string output = session.Play(LogIn("test@test.com") + "click " + Main + "Bottom/FriendButton\nwait 10\n"
            + "click GameMain/1-BasePanel/SocialPanel(Clone)/Content/Friends/Content/ApplicationItemSocialFriendInfo(Clone)\nwait 2\n"
            + "click GameMain/2-PopPanel/UserEventPopup(Clone)/BtnGroup/Btn3\nwait 10\nshow");

        // Opening the friend's profile asks the server for that player's info by id.
        Assert.Contains("<- ReqPlayerInfo { \"id\": \"10002\" }", session.ServerLog);
        Assert.Contains("NameText \"Wingmate\"", output);
        Assert.Contains("IDText \"ID: 10002\"", output);
        // Another player's profile shows its own tab, not the own-profile one.
        Assert.Contains("Toggle09", output);
        // The own-profile tab is missing from another player's profile.
        Assert.DoesNotContain("Toggle01", output);
    }

    [Fact]
    public void RankButtonShowsTheScoreChart()
    {
        using var session = new PlayerSession();
        string output = session.Play(LogIn("test@test.com") + "click " + Main + "MainPanel_LOW/PersonalInfo\nwait 3\n"
            + "click " + Info + "Toggle05\nclick " + Info + "PlayerStatistics/StatisticsCycle/ToggleGroup02\n"
            + "click " + Info + "PlayerStatistics/DoubleGroup/MonthGroup/RankBtn\nwait 3\nshow");

        // The chart prints the score it was given, 30, the same week value the statistics show.
        Assert.Contains("score = 30, rating = 0", output);
        Assert.Contains("BrokenLinePopup(Clone)", output);
        Assert.Contains("rank \"TOP1%\"", output);
        Assert.Contains("gold \"1000\"", output);
    }

    [Fact]
    public void TopBarGoesBackOpensTheMenuAndTheGoldShop()
    {
        using var session = new PlayerSession();
        string output = session.Play(LogIn("test@test.com") + "click " + Main + "MainPanel_LOW/PersonalInfo\nwait 3\nshow\n"
            + "click " + Title + "TitleContext/BackBtn\nwait 3\nshow\nclick " + Title + "OptionBtn/MoneyContext/Gold/Add\nwait 3\n"
            + "click " + Title + "MenuBtn\nwait 3\nshow\nclick " + Tabs + "catalogbtns1\nwait 3\nclick " + Tabs + "catalogbtns0\nwait 3\nshow");

        // Five pieces for four shows: shows[1] is the profile, shows[2] is after Back, shows[3] is
        // after the gold shop and the menu, and shows[4] is after the tabs are switched.
        string[] shows = output.Split("> show");
        Assert.Contains("UserInfoPanel(Clone)", shows[1]);
        Assert.Contains("BackBtn", shows[1]);
        // Back closes the profile and returns to the lobby.
        Assert.DoesNotContain("UserInfoPanel(Clone)", shows[2]);
        Assert.Contains("MainPanel(Clone)", shows[2]);
        // The gold "Add" button and the menu have each opened their own panel.
        Assert.Contains("CoinPanel(Clone)", shows[3]);
        Assert.Contains("ExternalSettingPanel(Clone)", shows[3]);
        // The settings' first tab, left for the second and chosen again: one tab on, and its page shown.
        Assert.Contains("catalogbtns0 (on)", shows[4]);
        Assert.DoesNotContain("catalogbtns1 (on)", shows[4]);
        Assert.Contains("SystemPanel", shows[4]);
        Assert.DoesNotContain("BottomPanel", shows[4]);
    }
}
