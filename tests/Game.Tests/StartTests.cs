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

        string[] shows = first.Split("> show");
        Assert.Contains("Item 0: M000", shows[1]);
        Assert.Contains("  DebugMgr", shows[1]);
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
        Assert.Single(output.Split("> show"), part => part.Contains("GameMain"));
    }
}
