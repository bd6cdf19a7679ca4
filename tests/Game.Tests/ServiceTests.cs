using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests;

/// <summary>
/// Rewards, service and settings jobs: medals and their awards, the new-medal toast, season and weekly rank awards;
/// news, strategy guides and FAQ, customer-service tickets, feedback; game settings, the control-button layout and
/// the language. The seeded Tester (test@test.com) holds the unclaimed medal Medal_FirstWin (50 gold) and, as the
/// first of the two seeded roles, the season award 9801 (500 gold) and the weekly award RA01 (100 gold).
/// </summary>
[Collection("Player")]
public class ServiceTests
{
    const string Login = "GameMain/1-BasePanel/LoginPanel(Clone)/";
    const string Main = "GameMain/1-BasePanel/MainPanel(Clone)/";
    const string Gold = "GameMain/2-PopPanel/TitlePanel(Clone)/OptionBtn/MoneyContext/Gold/Money";
    const string Medal = "GameMain/1-BasePanel/MedalPanel(Clone)/Scroll View/Viewport/Content/ApplicationItemMedalItem(Clone)/";
    const string Service = "GameMain/1-BasePanel/ServicePanel(Clone)/";
    const string Tickets = Service + "ClipPanel/CustomerServicePanel/";
    const string Feedback = "GameMain/2-PopPanel/FeedbackPopup(Clone)/GroupField/";
    const string Hint = "ApplicationItemPopup_Hint(Clone)\n        Text ";
    const string InsidePanel = "GameMain/2-PopPanel/InsideSettingPanel(Clone)/";
    const string Inside = InsidePanel + "panel/SystemSettingPref(Clone)/";
    const string Outside = "GameMain/1-BasePanel/ExternalSettingPanel(Clone)/panel/BG/light_mask/togs/SystemSettingPref(Clone)/";
    const string Layout = "GameMain/2-PopPanel/SetControlBtnPanel(Clone)/RightContainer/";
    const string Chinese = "GameMain/2-PopPanel/LanguagePanel/BG/LanguageWindow/Grid/language_prefab(Clone)#1/Text_Trans";
    const string English = "GameMain/2-PopPanel/LanguagePanel/BG/LanguageWindow/Grid/language_prefab(Clone)#0/Text_Trans";

    /// <summary>The account log-in (consent, the account form) with a seeded account, up to the lobby.</summary>
    static string LogIn(string account = "test@test.com") =>
        "wait 30\nclick " + Login + "10065/73016/73054/73092\nclick " + Login + "10065/72966\ntype " + Login + "73306/73442 " + account
        + "\ntype " + Login + "73306/73488 test1234\nclick " + Login + "73306/73412\nwait 45\n";

    const string OpenService = "click " + Main + "Bottom/HistoryButton\nwait 3\n";
    const string OpenTickets = OpenService + "click " + Service + "BottomPanel/ButtonGroup/ServiceTogButton\nwait 5\n";

    /// <summary>A new post from the send button's form, of its first type (Service) or the type toggle <paramref name="type"/> chosen.</summary>
    static string NewTicket(string title, string content, string type = null) =>
        "click " + Service + "Bottom/Button\n" + (type == null ? "" : "click " + Tickets + "NewPost/Type/" + type + "\n") + "type " + Tickets + "NewPost/Title " + title + "\ntype " + Tickets + "NewPost/Content/Input Field " + content
        + "\nclick " + Service + "Bottom/Button\nwait 10\n";

    static int Count(string text, string part) => text.Split(part).Length - 1;

    static string LastShow(string output) => output.Substring(output.LastIndexOf("> show"));

    [Fact]
    public void AMedalAwardIsClaimedOnceAndStaysClaimedAfterARestart()
    {
        using var session = new PlayerSession();
        string first = session.Play(LogIn() + "click " + Main + "Bottom/AchievementButton\nwait 10\nclick " + Medal + "BtnReceive\nwait 10\nshow");
        string second = session.Play(LogIn() + "click " + Main + "Bottom/AchievementButton\nwait 10\nshow\nclick " + Medal + "BtnReceive");

        Assert.Contains("-> AckGetMedalAward { }", session.ServerLog);
        Assert.Contains("Money \"5.05K\"", LastShow(first));
        Assert.Contains("MedalUnAchieve \"EquipPanel_Button_Get\"", LastShow(first));
        // After the restart the medal shows as claimed and offers no claim.
        Assert.Contains("MedalTitle \"First Victory\"", second);
        Assert.Contains("nothing to click at " + Medal + "BtnReceive", second);
        Assert.Equal(1, Count(session.ServerLog, "<- ReqGetMedalAward"));
    }

    [Fact]
    public void ARaceThatEarnsAMedalShowsTheNewMedalToast()
    {
        using var session = new PlayerSession(true, "--match-wait", "1", "--battle-time", "5");
        string race = "click " + Main + "TeamButton\nwait 15\nclick GameMain/1-BasePanel/MultiplayerReadyPanel(Clone)/Title/_matchBtn\nwait 90\n";
        // The toast stays up about 90 frames from whenever the race's end arrives; a look every 30 frames sees it.
        string output = session.Play(LogIn() + race + string.Concat(Enumerable.Repeat("wait 30\nshow\n", 12)));

        Assert.Contains("=> NtfNewMedal { \"playerID\": \"10001\", \"medalId\": \"Medal_Races25\" }", session.ServerLog);
        Assert.Contains("MedalTipPopup(Clone)\n      icon\n      name \"Frequent Flyer\"", output);
    }

    [Fact]
    public void TheSeasonAwardIsClaimedFromItsPopupAndTheWeeklyOneFollows()
    {
        using var session = new PlayerSession();
        string output = session.Play(LogIn() + "show\nclick GameMain/2-PopPanel/RankAwardPopup(Clone)\nwait 10\nshow");

        Assert.Contains("RankAwardPopup(Clone)", output.Substring(output.IndexOf("> show")));
        Assert.Contains("<- NtfGetRankAward { \"configID\": \"9801\" }", session.ServerLog);
        Assert.Contains("=> NtfRankAwardList { \"list\": [ { \"id\": \"RA01\", \"rating\": 500000000 } ] }", session.ServerLog);
        Assert.Contains("Money \"5.5K\"", LastShow(output));
        Assert.Contains("RankAwardPopup(Clone)", LastShow(output));
    }

    [Fact]
    public void RankAwardsFollowTheClosedSeasonsAndWeeksScores()
    {
        using var session = new PlayerSession();
        string output = session.Play(LogIn("friend@test.com") + "show");

        // Tester leads both cycles (the top 50% of two roles); Wingmate, second, is in no award's band.
        Assert.Contains("=> NtfRankAwardList { }", session.ServerLog);
        Assert.DoesNotContain("RankAwardPopup(Clone)", LastShow(output));
    }

    [Fact]
    public void NewsAStrategyArticleAndAnFaqAnswerOpen()
    {
        using var session = new PlayerSession();
        string faq = Service + "ClipPanel/HelpPanel/HelpRoot/PanelClient/ScrollRectFAQ/ViewportFQ/ContentFQ/ItemFAQ(Clone)";
        string output = session.Play(LogIn() + OpenService
            + "click " + Service + "ClipPanel/NewsPanel/NewsItemPage/u3Ar0z41MXwlrEK/3Tg69w==/ApplicationItem6noeLh8apzCmocoUN7FS+Q==(Clone)\nwait 2\nshow\n"
            + "click " + Service + "BottomPanel/ButtonGroup/StrategyTogButton\nwait 2\nclick " + Service + "ClipPanel/StrategyPanel/StrategyItemPage/RowPanel/prefab_subitem_article(Clone)\nwait 2\nshow\n"
            + "click " + Service + "BottomPanel/ButtonGroup/HelpTogButton\nwait 2\nclick " + faq + "\nwait 2\nclick " + faq + "\nwait 2\nshow\n"
            + "click " + Service + "BottomPanel/ButtonGroup/NewsTogButton\nwait 2\nshow");
        string[] shows = output.Split("> show");

        Assert.Contains("ApplicationItemtext_image(Clone) \"Season 1 is open\"", shows[1]);
        Assert.Contains("ApplicationItemtext_image(Clone) \"Finish in the top half to earn the season award.\"", shows[1]);
        Assert.Contains("ApplicationItemtext_image(Clone) \"Save energy for the last straight.\"", shows[2]);
        Assert.Contains("SureBtn \"  >  How do I change my password?\"", shows[3]);
        Assert.Contains("ApplicationItemtext_image(Clone) \"A code is sent to your e-mail.\"", shows[3]);
        // The news tab, left, is chosen again: its list is back, the help page gone, one tab on.
        Assert.Contains("NewsItemPage", shows[4]);
        Assert.DoesNotContain("HelpRoot", shows[4]);
        Assert.Contains("NewsTogButton (on)", shows[4]);
        Assert.DoesNotContain("HelpTogButton (on)", shows[4]);
    }

    [Fact]
    public void ATicketIsPostedListedAndReplied()
    {
        using var session = new PlayerSession();
        string output = session.Play(LogIn() + OpenTickets + NewTicket("Cannot log in", "The game says my password is wrong.") + "show\n"
            + "click " + Tickets + "SectionPanel/Viewport/Content/ApplicationItemMailPostItem(Clone)\nwait 5\nclick " + Service + "Bottom/Button\n"
            + "type " + Tickets + "PostDetail/Content/Input Field Found it, thanks.\nclick " + Service + "Bottom/Button\nwait 10\nshow");
        string[] shows = output.Split("> show");

        Assert.Contains("<- ReqNewPost { \"post\": { \"postState\": \"Unsolved\", \"postType\": \"Service\", \"topicID\": \"-1\"", session.ServerLog);
        Assert.Contains("Text \"291\"", shows[1]);
        Assert.Contains("ApplicationItemMailPostItem(Clone)\n                  Title \"Cannot log in\"\n                  Type \"109\"", shows[1]);
        // The reply resolves the ticket, and the list shows its new state.
        Assert.Contains("<- ReqNewPost { \"post\": { \"postState\": \"Resolved\", \"postType\": \"Service\", \"topicID\": \"1\", \"replyToID\": \"1\"", session.ServerLog);
        Assert.Contains("Title \"Cannot log in\"\n                  Type \"286\"", shows[2]);
    }

    [Fact]
    public void AnEmptyTicketCannotBeSentAndOneTooSoonIsRefused()
    {
        using var session = new PlayerSession(true, "--post-interval", "60");
        string output = session.Play(LogIn() + OpenTickets + NewTicket("Cannot log in", "The game says my password is wrong.", "Type2")
            + "click " + Service + "Bottom/Button\ntype " + Tickets + "NewPost/Title Still cannot\nclick " + Service + "Bottom/Button\n"
            + "type " + Tickets + "NewPost/Content/Input Field Please help.\nclick " + Service + "Bottom/Button\nwait 10\nshow");

        // Without content the send button is not interactable.
        Assert.Equal(2, Count(session.ServerLog, "<- ReqNewPost"));
        // Each post is of the type shown: the suggestion chosen, then the next form's first type.
        Assert.Contains("<- ReqNewPost { \"post\": { \"postState\": \"Unsolved\", \"postType\": \"Suggestion\"", session.ServerLog);
        Assert.Matches("<- ReqNewPost \\{ \"post\": \\{ \"postState\": \"Unsolved\", \"postType\": \"Service\".*\"title\": \"Still cannot\"", session.ServerLog);
        Assert.Contains("-> AckNewPost { \"errorCode\": \"TooOften\" }", session.ServerLog);
        Assert.Contains("Title [Still cannot]", LastShow(output));
        Assert.DoesNotContain("Title \"Still cannot\"", output);
    }

    [Fact]
    public void FeedbackIsSentFromTheServiceTabsContactTextOnceItHasContent()
    {
        using var session = new PlayerSession();
        string output = session.Play(LogIn() + OpenTickets + "click " + Tickets + "ContactText\nwait 2\nclick GameMain/2-PopPanel/FeedbackPopup(Clone)/BtnOk\nwait 2\nshow\n"
            + "type " + Feedback + "InputField_Catagory 10001\ntype " + Feedback + "InputField_Contents Great game\nclick GameMain/2-PopPanel/FeedbackPopup(Clone)/BtnOk\nwait 2\nshow");
        string[] shows = output.Split("> show");

        Assert.Contains("FeedbackPopup(Clone)", shows[1]);
        Assert.Contains(Hint + "\"Main_Mailbox_Contents\"", shows[1]);
        Assert.Contains(Hint + "\"login_01\"", shows[2]);
        Assert.DoesNotContain("FeedbackPopup(Clone)", shows[2]);
    }

    [Fact]
    public void MusicVolumeQualityResolutionAndTheControlModeAreKeptAfterARestart()
    {
        using var session = new PlayerSession();
        string settings = "wait 30\nclick " + Login + "10079\nwait 3\n";
        // The F6 test flight from the login screen, once the settings are closed.
        string fly = "click " + InsidePanel + "close_btn\nwait 2\nkey F6\nwait 150\n";
        // In the flight the pause menu's settings open on their control page, where the second control mode is chosen.
        string control = "click GameMain/1-BasePanel/BattlePanel(Clone)/Pause\nwait 2\nclick GameMain/2-PopPanel/GamePause(Clone)/Background/Chaofan/Background/BattlePause/BtnBack\nwait 3\n"
            + "click " + InsidePanel + "system_catalog/catalogbtns2\nwait 3\nclick " + Inside + "BottomPanel/ControlMode_Toggle_1\nwait 3\n"
            + "click " + InsidePanel + "system_setting_list/advanced_toggle\nwait 3\nshow";
        string first = session.Play(settings + "type " + Inside + "SystemPanel/BackgroundMusic_Slider 35\nclick " + Inside + "SystemPanel/DetailedPicture_Toggle_2\n"
            + "click " + Inside + "SystemPanel/Resolution_Toggle_0\nwait 2\nshow\n" + fly + control);
        string second = session.Play(settings + "show\n" + fly + "show");

        Assert.Contains("Resolution Target:853, 480", first);
        // GameMain applies the kept resolution at start, and the settings page reads the kept values.
        Assert.Contains("Resolution Target:853, 480", second.Substring(0, second.IndexOf("> click")));
        string kept = second.Split("> show")[1];
        Assert.Contains("BackgroundMusic_Slider (35/100)", kept);
        Assert.Contains("BackgroundMusic_Text \"35%\"", kept);
        Assert.Contains("DetailedPicture_Toggle_2 (on)", kept);
        Assert.Contains("Resolution_Toggle_0 (on)", kept);
        // Each option row keeps one choice on.
        Assert.Single(Regex.Matches(first.Split("> show")[1], "Resolution_Toggle_[0-9] \\(on\\)"));
        // The flight's settings leave the control page for the system page: one page toggle on, and its page shown.
        string pages = PlayerSession.Subtree(LastShow(first), "InsideSettingPanel(Clone)");
        Assert.Contains("advanced_toggle (on)", pages);
        Assert.Contains("catalogbtns2\n", pages);
        Assert.Contains("SystemPanel", pages);
        Assert.DoesNotContain("BottomPanel", pages);
        // The control mode chosen in the last flight lays out the next one's controls (the second mode: SpeedUp2Container).
        string controls = PlayerSession.Subtree(LastShow(second), "Controls");
        Assert.Contains("SpeedUp2Container", controls);
        Assert.DoesNotContain("RightContainer", controls);
    }

    [Fact]
    public void AButtonMovedInTheLayoutScreenKeepsItsPlace()
    {
        using var session = new PlayerSession();
        string layout = "wait 30\nclick " + Login + "10079\nwait 3\nclick " + Inside + "BottomPanel/SetControlBtn\nwait 3\n";
        string first = session.Play(layout + "drag " + Layout + "btn_LeftOp 300,200\nclick GameMain/2-PopPanel/SetControlBtnPanel(Clone)/SaveBtn\nwait 2");
        string second = session.Play(layout + "drag " + Layout + "btn_LeftOp 10,10");

        Assert.Contains("dragged " + Layout + "btn_LeftOp from (0.0, 0.0, 0.0) to (300.0, 200.0, 0.0)", first);
        Assert.Contains("dragged " + Layout + "btn_LeftOp from (300.0, 200.0, 0.0) to (10.0, 10.0, 0.0)", second);
    }

    [Fact]
    public void TheLanguageSwitchesOnTheLoginScreenAndInTheLobby()
    {
        using var session = new PlayerSession();
        string output = session.Play("wait 30\nclick " + Login + "10079\nwait 3\nclick " + Inside + "SystemPanel/SystemBtn\nwait 2\nclick " + Chinese + "\nwait 30\nshow\n"
            + LogIn() + "click GameMain/2-PopPanel/TitlePanel(Clone)/MenuBtn\nwait 3\nclick " + Outside + "SystemPanel/SystemBtn\nwait 2\nclick " + English
            + "\nwait 2\nclick GameMain/2-PopPanel/ChoosePopup(Clone)/BtnOk\nwait 60\nshow");
        string lobby = output.Substring(output.IndexOf("Scene loaded: Main"));

        Assert.Contains("73016 \"7363273580-zh-2\"", output.Split("> show")[1]);
        // In the lobby the switch drops the world connection and returns to the login screen in English.
        Assert.Contains("Scene loaded: Login", lobby);
        Assert.Contains("73016 \"7363273580-en-2\"", LastShow(lobby));
        Assert.Equal(1, Count(session.ServerLog, "<- ReqVerifyWorld"));
    }
}
