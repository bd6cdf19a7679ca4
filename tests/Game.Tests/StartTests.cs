/*
 * Tests the start-up path by having a PlayerSession play a script of wait, click, key and show
 * commands, then checking what the client printed and what the server logged. Each test opens its
 * own session and disposes it at the end. The constructor's first argument says whether servers
 * answer, and the strings after it are flag-and-value pairs such as --current-version 1.1.0. The
 * xUnit collection "Player" keeps these tests from running in parallel with the other classes in
 * that collection.
 */
using Xunit;

namespace Game.Tests;

/// <summary>Start-up jobs: the road from GameMain to the login screen, the store update, the debug panel, quitting and the F6 test flight.</summary>
[Collection("Player")]
public class StartTests
{
    [Fact]
    public void StartChecksTheVersionUpdatesTheAssetsAndShowsTheLoginScreen()
    {
        using var session = new PlayerSession();
        string output = session.Play("wait 90\nshow");

        Assert.Contains("<- ReqCheckVersion", session.ServerLog);
        Assert.Contains("GET /1/AssetDatabase.bytes 200", session.ServerLog);
        Assert.Contains("Scene loaded: Login", output);
        Assert.Contains("LoginPanel(Clone)", output);
    }

    [Fact]
    public void DebugPanelListsTheTestMapsAndFourTapsHideIt()
    {
        using var session = new PlayerSession();
        string first = session.Play(@"wait 60
click GameMain/DebugMgr/ShowDebug
click GameMain/DebugMgr/IpAddressIPv6_Canvas/Ip_Dropdown
show
click GameMain/ModeSwitch
click GameMain/ModeSwitch
click GameMain/ModeSwitch
click GameMain/ModeSwitch
wait 2
show");

        // Index 0 is the text printed before the first show, 1 is the panel with the dropdown
        // open, and 2 is what is left after the four ModeSwitch taps.
        string[] shows = first.Split("> show");
        Assert.Contains("Item 0: M000", shows[1]);
        Assert.Contains("  DebugMgr", shows[1]);
        // DebugMgr is matched with its two-space indent, so only the object printed as a child of
        // GameMain counts.
        Assert.DoesNotContain("  DebugMgr", shows[2]);
    }

    [Fact]
    public void BackKeyAsksBeforeQuitting()
    {
        using var session = new PlayerSession();
        string output = session.Play(@"wait 60
key Escape
wait 5
show
click GameMain/2-PopPanel/ChoosePopup(Clone)/BtnOk
wait 5
show");

        Assert.Contains("ChoosePopup(Clone)", output);
        Assert.Contains("Application.Quit", output);
        // Only one of the three parts may name GameMain, so the show after BtnOk must print no
        // scene at all.
        Assert.Single(output.Split("> show"), part => part.Contains("GameMain"));
    }

    [Fact]
    public void OptionalStoreUpdateCanBeSkippedAndIsNotOfferedAgain()
    {
        // A running server version of 1.1.0 makes the store-update popup appear, and this test
        // expects that popup can still be refused.
        using var session = new PlayerSession(true, "--current-version", "1.1.0");
        string first = session.Play(@"wait 60
show
click GameMain/StartUpPanel/VersionHintPopup(Clone)/group/btnRefuse
wait 60");
        // The second Play runs on the same session, so refusing once must stop the popup on the
        // next start.
        string second = session.Play("wait 60\nshow");

        Assert.Contains("btnRefuse", first);
        // The version reply ends the wait: no cover is left over the popup.
        Assert.DoesNotContain("Cover_Normal", first);
        Assert.Contains("Scene loaded: Login", first);
        Assert.DoesNotContain("VersionHintPopup(Clone)", second);
        Assert.Contains("LoginPanel(Clone)", second);
    }

    [Fact]
    public void ForcedUpdateLeavesOnlyTheStoreOrQuitting()
    {
        // With --oldest-version also set to 1.1.0, refusing quits instead of leading on to the
        // login scene.
        using var session = new PlayerSession(true, "--current-version", "1.1.0", "--oldest-version", "1.1.0");
        string output = session.Play(@"wait 60
click GameMain/StartUpPanel/VersionHintPopup(Clone)/group/btnAccept
wait 30
click GameMain/StartUpPanel/VersionHintPopup(Clone)/group/btnRefuse
wait 5");

        Assert.Contains("Application.OpenURL", output);
        Assert.Contains("Application.Quit", output);
        Assert.DoesNotContain("Scene loaded: Login", output);
    }

    [Fact]
    public void MaintenanceShowsTheNoticeInsteadOfTheLoginScreen()
    {
        using var session = new PlayerSession(true, "--maintaining", "true");
        string output = session.Play("wait 60\nshow");

        // The notice is matched exactly as show prints it, with its position and text key.
        Assert.Contains("(15,38)---Rect(0) \"7209003\"", output);
        Assert.DoesNotContain("LoginPanel(Clone)", output);
    }

    [Fact]
    public void WithoutServersTheStartShowsTheConnectionFailure()
    {
        using var session = new PlayerSession(false);
        // The hint fades out 1.5 s after the last of the four attempts fails: look every half second.
        string output = session.Play("wait 200\n" + string.Concat(Enumerable.Repeat("wait 15\nshow\n", 12)));

        // Splitting on the marker gives one more part than it has occurrences, so four parts plus
        // one means four refused attempts.
        Assert.Equal(4, output.Split("[Log] ConnectRefuse").Length - 1);
        Assert.Contains("content \"7210005\"", output);
        Assert.DoesNotContain("LoginPanel(Clone)", output);
    }
}
