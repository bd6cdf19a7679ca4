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
}
