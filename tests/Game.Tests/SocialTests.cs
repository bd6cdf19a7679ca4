using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests;

/// <summary>
/// Social jobs: friend lists, adding, accepting, refusing and deleting friends, chat, invite links and the
/// leaderboards, between the seeded accounts test@test.com (Tester, id 10001) and friend@test.com (Wingmate, id 10002).
/// </summary>
[Collection("Player")]
public class SocialTests
{
    const string Login = "GameMain/1-BasePanel/LoginPanel(Clone)/73306";
    const string Social = "GameMain/1-BasePanel/SocialPanel(Clone)";
    const string Search = "GameMain/2-PopPanel/SearchFriend";
    const string FriendItem = Social + "/Content/Friends/Content/ApplicationItemSocialFriendInfo(Clone)";
    const string RequestItem = Social + "/Content/Request/Content/ApplicationItemSocialRequestInfo(Clone)";
    const string Chat = "GameMain/2-PopPanel/SocialChatPanel(Clone)";

    /// <summary>Logs in with the account form; the lobby follows.</summary>
    static string LogIn(string account) => $"type {Login}/73442 {account}\ntype {Login}/73488 test1234\nclick {Login}/73412\nwait 60\n";

    /// <summary>Opens the social screen from the lobby.</summary>
    const string OpenFriends = "click GameMain/1-BasePanel/MainPanel(Clone)/Bottom/FriendButton\nwait 5\n";

    const string Rank = "GameMain/1-BasePanel/RankListPanel(Clone)";

    /// <summary>Opens the leaderboards from the lobby.</summary>
    const string OpenRanks = "click GameMain/1-BasePanel/MainPanel(Clone)/Bottom/RankListButton\nwait 10\n";

    static string OpenSocial(string account) => LogIn(account) + OpenFriends;

    static string AddById(string id) =>
        $"click {Social}/Content/Top/SearchFriend/Black\ntype {Search}/Input {id}\nclick {Search}/AddButton\n";

    /// <summary>
    /// The object at this path (names from a root, '/'-separated) in the last `show` of the output, with everything
    /// shown below it; empty when it was not shown.
    /// </summary>
    static string Node(string output, string path)
    {
        string[] lines = output.Substring(output.LastIndexOf("> show", StringComparison.Ordinal)).Split('\n');
        int from = 1, to = lines.Length, depth = 0;
        foreach (string name in path.Split('/'))
        {
            int found = -1;
            for (int i = from; i < to && found < 0; i++)
                if (Indent(lines[i]) == depth && Regex.Match(lines[i].Trim(), @"^(.*?)( ""| \[|$)").Groups[1].Value == name)
                    found = i;
            if (found < 0)
                return "";
            from = found + 1;
            to = from;
            while (to < lines.Length && lines[to].Length > 0 && Indent(lines[to]) > depth)
                to++;
            depth++;
        }
        return string.Join("\n", lines, from - 1, to - from + 1);
    }

    /// <summary>The output before its last `show`, so that Node reads the show before it.</summary>
    static string Earlier(string output) => output.Substring(0, output.LastIndexOf("> show", StringComparison.Ordinal));

    static int Indent(string line) => line.Length - line.TrimStart(' ').Length >> 1;

    /// <summary>Two players at once, the second on its own persistent folder; returns both outputs.</summary>
    static (string, string) PlayBoth(PlayerSession session, string first, string second)
    {
        var other = Task.Run(() => session.Play(second, second: true));
        return (session.Play(first), other.Result);
    }

    [Fact]
    public void FriendListsShowFriendsRecentPlayersAndRequests()
    {
        using var session = new PlayerSession(true, "--seed-friends", "true");
        string output = session.Play(OpenSocial("test@test.com") + "show\n" +
            $"click {Social}/Content/Tab/Recently\nwait 5\nshow\nclick {Social}/Content/Tab/Friend\nwait 5\nshow");

        string friends = Node(Earlier(Earlier(output)), Social + "/Content/Friends"), recent = Earlier(output);
        Assert.Contains("Text \"Wingmate\"", friends);
        Assert.Contains("-> AckFriendList { \"listType\": \"Friend_ApplyList\" }", session.ServerLog);
        Assert.Contains("<- ReqFriendList { \"listType\": \"Friend_MatchList\" }", session.ServerLog);
        Assert.Contains("NoResultText \"Social_NoRecentlyPlayed\"", Node(recent, Social + "/Content/RecentlyFriend"));
        Assert.Equal("", Node(recent, Social + "/Content/Friends"));
        // The friend tab, left, is chosen again: its list is back, and only it is on.
        Assert.Contains("Text \"Wingmate\"", Node(output, Social + "/Content/Friends"));
        Assert.Contains("Friend (on)", Node(output, Social + "/Content/Tab"));
        Assert.DoesNotContain("Recently (on)", Node(output, Social + "/Content/Tab"));
    }

    [Fact]
    public void AddingAFriendByIdLightsTheirRequestTabAndListsTheRequest()
    {
        using var session = new PlayerSession();
        var (_, b) = PlayBoth(session,
            OpenSocial("test@test.com") + "wait 20\n" + AddById("10002") + "wait 20",
            OpenSocial("friend@test.com") + "wait 100\nshow\n" + $"click {Social}/Content/Tab/Request\nwait 5\nshow");

        Assert.Contains("-> AckProcessFriend { }", session.ServerLog);
        string before = Earlier(b);
        Assert.Contains("BackBg", Node(before, Social + "/Content/Tab/Request"));
        Assert.Contains("Text \"Tester\"", Node(b, RequestItem));
    }

    [Fact]
    public void AcceptingARequestMakesBothFriends()
    {
        using var session = new PlayerSession();
        var (a, b) = PlayBoth(session,
            OpenSocial("test@test.com") + AddById("10002") + "wait 180\nshow",
            // The friend opens its requests once the tester's has arrived, as a loaded machine may start the tester later; the
            // tester waits for the answer as long again.
            OpenSocial("friend@test.com") + $"wait 60\nclick {Social}/Content/Tab/Request\nwait 40\nclick {RequestItem}/AgreeButton\nwait 10\n" +
                "click GameMain/2-PopPanel/TitlePanel(Clone)/TitleContext/BackBtn\nclick GameMain/1-BasePanel/MainPanel(Clone)/Bottom/FriendButton\nwait 10\nshow");

        Assert.Contains("operation\": \"AcceptRequst\" }", session.ServerLog);
        Assert.Contains("Text \"Wingmate\"", Node(a, FriendItem));
        Assert.Contains("Text \"Tester\"", Node(b, FriendItem));
    }

    [Fact]
    public void RefusingARequestDropsItAndMakesNoFriends()
    {
        using var session = new PlayerSession();
        var (a, b) = PlayBoth(session,
            OpenSocial("test@test.com") + AddById("10002") + "wait 120\nshow",
            OpenSocial("friend@test.com") + $"click {Social}/Content/Tab/Request\nwait 40\nclick {RequestItem}/RefuseButton\nwait 10\nshow");

        Assert.Contains("operation\": \"RefuseRequest\" }", session.ServerLog);
        Assert.Equal("", Node(b, RequestItem));
        Assert.Equal("", Node(a, FriendItem));
    }

    [Fact]
    public void AddingYourselfOrAFriendShowsTheClientsErrors()
    {
        using var session = new PlayerSession(true, "--seed-friends", "true");
        string output = session.Play(OpenSocial("test@test.com") + AddById("10001") + "wait 10\nshow\n" + AddById("10002") + "wait 10\nshow");

        string first = Earlier(output);
        Assert.Contains("\"121600\"", Node(first, "GameMain/3-TopPanel/HintPopup(Clone)"));
        Assert.Contains("\"121632\"", Node(output, "GameMain/3-TopPanel/HintPopup(Clone)"));
        Assert.Contains("\"errorCode\": \"InvalidArgument_Friend\"", session.ServerLog);
        Assert.Contains("\"errorCode\": \"Friend_Exist\"", session.ServerLog);
    }

    [Fact]
    public void DeletingAnOfflineFriendAfterConfirmingEmptiesTheList()
    {
        using var session = new PlayerSession(true, "--seed-friends", "true");
        string output = session.Play(OpenSocial("test@test.com") +
            $"click {FriendItem}\nshow\nclick GameMain/2-PopPanel/UserEventPopup(Clone)/BtnGroup/Btn2\nwait 2\n" +
            "click GameMain/2-PopPanel/ChoosePopup(Clone)/BtnOk\nwait 10\nshow");

        // An offline friend offers delete and profile, not chat.
        string options = Node(Earlier(output), "GameMain/2-PopPanel/UserEventPopup(Clone)/BtnGroup");
        Assert.Contains("Btn2", options);
        Assert.DoesNotContain("Btn0", options);
        Assert.Contains("<- ReqProcessFriend { \"id\": \"10002\", \"operation\": \"Unfriend\" }", session.ServerLog);
        Assert.Equal("", Node(output, FriendItem));
        Assert.Contains("NoResultText \"121573\"", Node(output, Social + "/Content/Friends"));
    }

    [Fact]
    public void AChatLineReachesTheFriend()
    {
        using var session = new PlayerSession(true, "--seed-friends", "true");
        var (a, b) = PlayBoth(session,
            OpenSocial("test@test.com") + $"wait 40\nclick {FriendItem}\nclick GameMain/2-PopPanel/UserEventPopup(Clone)/BtnGroup/Btn0\n" +
                $"type {Chat}/Bottom/InputField Hello wingmate\nclick {Chat}/Bottom/SendBtn\nwait 10\nshow",
            LogIn("friend@test.com") + "wait 120\n" + OpenFriends + "show\n" + $"click {FriendItem}\nwait 2\nshow");

        Assert.Contains("Text \"Hello wingmate\"", Node(a, Chat + "/ChatList/Viewport/Content/MessageItem(Clone)"));
        string list = Earlier(b);
        Assert.Contains("Number \"1\"", Node(list, FriendItem + "/NewMsg"));
        string line = Node(b, Chat + "/ChatList/Viewport/Content/MessageItem(Clone)");
        Assert.Contains("Name \"Tester\"", line);
        Assert.Contains("Text \"Hello wingmate\"", line);
    }

    [Fact]
    public void AnInviteLinkOpenedBeforeLogInAsksTheSharerOnceInTheLobby()
    {
        using var session = new PlayerSession();
        string a = session.Play(OpenSocial("test@test.com") + $"click {Social}/Content/Top/SearchFriend/Black\nclick {Search}/ShareButton");
        Match share = Regex.Match(a, @"https://links\.example/invite\?link=([^&\s]+)");
        Assert.True(share.Success, a);
        string link = Uri.UnescapeDataString(share.Groups[1].Value);
        Assert.StartsWith("https://invite.example/invite?userAccountId=10001&teamId=0&userInviteTimestamp=", link);

        session.Play($"link {link}\n" + OpenSocial("friend@test.com"), second: true);

        Assert.Single(Regex.Matches(session.ServerLog, @"<- ReqProcessFriend \{ ""id"": ""10001"" \}"));
        Assert.Contains("-> AckProcessFriend { }", session.ServerLog);
    }

    [Fact]
    public void LeaderboardsRankPlayersByScore()
    {
        using var session = new PlayerSession();
        string output = session.Play(
            LogIn("test@test.com") + OpenRanks + $"show\nclick {Rank}/RankTog/WeekTog\nwait 10\nshow\n" +
            $"click {Rank}/RankTog/WineTog\nwait 2\nshow\nclick {Rank}/RankTog/SeasonTog\nwait 2\nshow\n" +
            // The friend list chosen while the global one is asked for; then the board shown again with its tabs on.
            $"click {Rank}/RankTog/GreatTog\nclick {Rank}/RankTog/WineTog\nwait 10\nshow\nclick {Rank}/RankTog/GreatTog\nwait 10\n" +
            "click GameMain/2-PopPanel/TitlePanel(Clone)/TitleContext/BackBtn\nwait 10\n" + OpenRanks);

        string[] shows = output.Split("> show");
        Assert.Matches("Name \"Tester\"(.|\n)*Score \"120\"(.|\n)*Name \"Wingmate\"(.|\n)*Score \"80\"", Node("> show" + shows[1], Rank + "/Content"));
        Assert.Matches("Name \"Tester\"(.|\n)*Score \"30\"(.|\n)*Name \"Wingmate\"(.|\n)*Score \"10\"", Node("> show" + shows[2], Rank + "/Content"));
        string friends = Node("> show" + shows[3], Rank + "/Content");
        Assert.Contains("Score \"30\"", friends);
        Assert.DoesNotContain("Wingmate", friends);
        // The season tab, left for the week, is chosen again: the friends' season scores, one cycle tab on.
        string season = Earlier(output);
        Assert.Contains("Score \"120\"", Node(season, Rank + "/Content"));
        Assert.Contains("SeasonTog (on)", Node(season, Rank + "/RankTog"));
        Assert.DoesNotContain("WeekTog (on)", Node(season, Rank + "/RankTog"));
        // The global reply that comes after the friend tab is chosen is not drawn over the friends.
        Assert.DoesNotContain("Wingmate", Node(output, Rank + "/Content"));
        // Each show of the board and each global tab chosen asks for the global list, the last show too: six.
        Assert.Equal(6, Regex.Matches(session.ServerLog, "<- ReqTopRank").Count);
    }

    [Fact]
    public void AFriendDeletedOnTheBoardIsOfferedAsAStrangerAfterTheBoardIsShownAgain()
    {
        using var session = new PlayerSession(true, "--seed-friends", "true");
        string output = session.Play(LogIn("test@test.com") + OpenRanks + $"click {Rank}/RankTog/WineTog\nwait 5\nclick {Rank}/Content/RankItem(Clone)#1\nwait 2\n" +
            "click GameMain/2-PopPanel/UserEventPopup(Clone)/BtnGroup/Btn2\nwait 2\nclick GameMain/2-PopPanel/ChoosePopup(Clone)/BtnOk\nwait 10\n" +
            "click GameMain/2-PopPanel/TitlePanel(Clone)/TitleContext/BackBtn\nwait 10\n" + OpenRanks + $"click {Rank}/Content/RankItem(Clone)#1\nwait 2\nshow");

        Assert.Contains("<- ReqProcessFriend { \"id\": \"10002\", \"operation\": \"Unfriend\" }", session.ServerLog);
        // The row drawn before the shorter list arrived still opens its popup: add and profile, no delete.
        Assert.DoesNotContain("Exception", output);
        string options = Node(output, "GameMain/2-PopPanel/UserEventPopup(Clone)/BtnGroup");
        Assert.Contains("Btn1", options);
        Assert.DoesNotContain("Btn2", options);
    }
}
