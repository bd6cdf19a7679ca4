using Xunit;

namespace Game.Tests;

/// <summary>
/// Account jobs from the login screen: consent and terms, guest, e-mail and Google Play log-in, changing account,
/// register, change password, log out, the lobby's reconnect, binding a guest, role creation and the tutorial.
/// The login panel's child names are string ids (LoginPanel.cs): 10065 the sign-in buttons (72886 Google Play or
/// register, 72966 Facebook or account, 72992 guest, 73016/73054/73092 the consent toggle, 73016 and 73158 the
/// terms and privacy links), 73196 quick start (73228 change account, 73252 name, 73286 start), 73306 the account
/// form (73340 change password, 73412 log in, 73442 user, 73488 password, 73536 error text). The e-mail form and
/// register are offered once the player changes account, which needs an earlier log-in: the tests log in as a
/// guest first.
/// </summary>
[Collection("Player")]
public class AccountTests
{
    const string Login = "GameMain/1-BasePanel/LoginPanel(Clone)";
    const string Start = "wait 10\n";
    const string Consent = Start + "click " + Login + "/10065/73016/73054/73092\n";
    const string Guest = Consent + "click " + Login + "/10065/72992\nwait 30\n";
    const string SwitchAccount = Start + "click " + Login + "/73196/73228\n";
    const string AccountForm = SwitchAccount + "click " + Login + "/10065/72966\n";
    const string TestAccount = AccountForm + "type " + Login + "/73306/73442 test@test.com\ntype " + Login + "/73306/73488 test1234\nclick " + Login + "/73306/73412\nwait 40\n";
    const string Role = "GameMain/1-BasePanel/CreatRolePanel(Clone)/viewP0015_0H1y4/";
    const string Register = "GameMain/2-PopPanel/RegisterPopup(Clone)/Middle_Img/";
    const string ChangePassword = "GameMain/2-PopPanel/ChangePasswordPopup(Clone)/";
    /// <summary>A new guest creates a role (the starter aircraft chosen), which starts the tutorial flight; its pause menu's exit leaves it.</summary>
    const string Tutorial = Guest + "click " + Role + "aircraft0\nclick " + Role + "finishb0015_0f1f3\nwait 90\nclick GameMain/1-BasePanel/BattlePanel(Clone)/Pause\nwait 3\n"
        + "click GameMain/2-PopPanel/GamePause(Clone)/Background/Chaofan/Background/BattlePause/BtnExit\nwait 40\n";
    const string UserInfo = "GameMain/1-BasePanel/UserInfoPanel(Clone)/UserInfoLayer/";

    static string[] Shows(string output) => output.Split("> show");

    static int Count(string text, string part) => text.Split(part).Length - 1;

    [Fact]
    public void WithoutConsentNoLoginIsSentAndTheTermsLinksOpen()
    {
        using var session = new PlayerSession();
        string output = session.Play(Start + "click " + Login + "/10065/72992\nwait 3\nshow\nclick " + Login + "/10065/73016\nclick " + Login + "/10065/73016/73120/73158\n"
            + Consent + "click " + Login + "/10065/72992\nwait 20");

        Assert.Contains("Text \"23864\"", Shows(output)[1]);
        Assert.Contains("Application.OpenURL http://127.0.0.1:20020/terms/en-US", output);
        Assert.Contains("Application.OpenURL http://127.0.0.1:20020/privacy/en-US", output);
        Assert.Equal(1, Count(session.ServerLog, "<- ReqPreLogin"));
    }

    [Fact]
    public void GuestLogsInToRoleCreationFinishedWithTheStarterPreselectedAndQuickStartReusesTheGuest()
    {
        using var session = new PlayerSession();
        string first = session.Play(Guest + "show\nclick " + Role + "finishb0015_0f1f3\nwait 20");
        string second = session.Play(Start + "show\nclick " + Login + "/73196/73286\nwait 30");

        Assert.Contains("-> AckVerifyWorld { }", session.ServerLog);
        Assert.Contains("CreatRolePanel(Clone)", Shows(first)[1]);
        // Finished without tapping an aircraft, the role gets the preselected one, the second of the two starters.
        Assert.Contains("<- ReqCreateRole { \"name\": \"guest10003\", \"avatar\": \"Avatar1\", \"vehicleId\": \"SJ-2\" }", session.ServerLog);
        Assert.Contains("-> AckCreateRole { }", session.ServerLog);
        Assert.Contains("73252 \"10003\"", Shows(second)[1]);
        Assert.Contains("<- ReqPreLogin { \"account\": \"guest10003\", \"accountType\": \"Guest\" }", session.ServerLog);
        Assert.Equal(2, Count(session.ServerLog, "<- ReqVerifyWorld { \"id\": \"10003\""));
    }

    [Fact]
    public void ChangingAccountOpensTheFormWhichRefusesAWrongPasswordThenReachesTheLobbyAndLogsOut()
    {
        using var session = new PlayerSession();
        session.Play(Guest);
        string output = session.Play(SwitchAccount + "show\nclick " + Login + "/10065/72966\ntype " + Login + "/73306/73442 test@test.com\ntype " + Login
            + "/73306/73488 wrong1234\nclick " + Login + "/73306/73412\nwait 20\nshow\ntype " + Login + "/73306/73488 test1234\nclick " + Login + "/73306/73412\nwait 40\n"
            + "click GameMain/1-BasePanel/MainPanel(Clone)/MainPanel_LOW/PersonalInfo\nwait 3\nclick " + UserInfo + "Toggle04\nwait 3\nclick " + UserInfo
            + "AccountPanel/Panel_Account/Btn_BuildAccount\nwait 15\nshow");

        string[] shows = Shows(output);
        Assert.DoesNotContain("73286", shows[1]);
        Assert.Contains("1517 \"74190\"", shows[1]);
        Assert.Contains("1517 \"74238\"", shows[1]);
        Assert.Contains("73536 \"73702\"", shows[2]);
        Assert.Contains("-> AckLogin { \"errorCode\": \"AccountOrPasswordError_Login\" }", session.ServerLog);
        Assert.Contains("-> AckVerifyWorld { \"roles\": \"Tester\" }", session.ServerLog);
        string lobby = output.Substring(output.IndexOf("Scene loaded: Main"));
        Assert.Contains("Scene loaded: Login", lobby);
        Assert.Contains("LoginPanel(Clone)", shows[3]);
        Assert.DoesNotContain("MainPanel(Clone)", shows[3]);
    }

    [Fact]
    public void GooglePlaySignsInThePlayUser()
    {
        using var session = new PlayerSession();
        string output = session.Play(Consent + "click " + Login + "/10065/72886\nwait 30\nshow");

        Assert.Contains("<- ReqPreLogin { \"account\": \"g10000000000001\", \"accountType\": \"GooglePlay\" }", session.ServerLog);
        Assert.Contains("-> AckVerifyWorld { }", session.ServerLog);
        Assert.Contains("CreatRolePanel(Clone)", Shows(output)[1]);
    }

    [Fact]
    public void RegisterRefusesATakenAddressThenLogsTheNewAccountIn()
    {
        using var session = new PlayerSession();
        session.Play(Guest);
        string output = session.Play(SwitchAccount + "click " + Login + "/10065/72886\ntype " + Register + "ID_Input test@test.com\ntype " + Register
            + "PW_Input abc12345\nclick " + Register + "Submit_Btn\nwait 20\nshow\ntype " + Register + "ID_Input new@test.com\ntype " + Register
            + "RePW_Input abc12345\nclick " + Register + "Condition_Tog\nclick " + Register + "Save_Btn\nwait 40\nshow\nclick " + Role + "finishb0015_0f1f3\nwait 5");

        string[] shows = Shows(output);
        Assert.Contains("ID_Text \"This email ID is already in use.\"", shows[1]);
        Assert.Contains("account new@test.com (SelreZo)", session.ServerLog);
        Assert.Contains("<- ReqLogin { \"account\": \"new@test.com\"", session.ServerLog);
        Assert.Contains("<- ReqVerifyWorld { \"id\": \"10004\"", session.ServerLog);
        Assert.Contains("CreatRolePanel(Clone)", shows[2]);
        // An account with no name yet is not sent to role creation by Finish.
        Assert.DoesNotContain("ArgumentNullException", output);
        Assert.DoesNotContain("<- ReqCreateRole", session.ServerLog);
    }

    [Fact]
    public void ChangePasswordNeedsTheMailedCodeAndTheNewPasswordLogsIn()
    {
        using var session = new PlayerSession(true, "--verify-code", "4321");
        session.Play(Guest);
        session.Play(TestAccount);
        string middle = ChangePassword + "UI_MiddlePart/", center = middle + "GameObject_CenterPart/", confirm = "click " + ChangePassword + "UI_BottomPart/Button_Confirm\nwait 10\n";
        string output = session.Play(AccountForm + "click " + Login + "/73306/73340\ntype " + middle + "InputField_OldPass test1234\ntype " + middle
            + "InputField_NewPass newpass99\ntype " + center + "InputField_Renewpass newpass99\nclick " + center + "Button_RandomCaptcha\nwait 15\ntype " + center
            + "InputField_Captcha 1111\n" + confirm + "type " + center + "InputField_Renewpass other999\n" + confirm + "type " + center + "InputField_Renewpass newpass99\ntype "
            + center + "InputField_Captcha 4321\n" + confirm + "show\ntype " + Login + "/73306/73488 newpass99\nclick "
            + Login + "/73306/73412\nwait 40");

        Assert.Contains("<- ReqGetVerifycode { \"account\": \"test@test.com\"", session.ServerLog);
        Assert.Contains("\"verifycode\": \"1111\" }", session.ServerLog);
        // A repeat that differs from the new password sends nothing: only the wrong code and the right one reach the server.
        Assert.Equal(2, Count(session.ServerLog, "<- ReqPreChangePassword"));
        Assert.Contains("-> AckPreChangePassword { \"timestamp\"", session.ServerLog);
        Assert.Contains("-> AckChangePassword { }", session.ServerLog);
        Assert.Contains("Text \"修改密码成功\"", Shows(output)[1]);
        Assert.DoesNotContain("ChangePasswordPopup(Clone)", Shows(output)[1]);
        Assert.Contains("Scene loaded: Main", output);
    }

    [Fact]
    public void AClosedLobbyConnectionIsMadeAgainWithTheSameToken()
    {
        using var session = new PlayerSession(true, "--idle-timeout", "2");
        string output = session.Play(Consent + "click " + Login + "/10065/72886\nwait 120");

        string log = session.ServerLog;
        Assert.Contains("idle: closed", log);
        string verify = log.Substring(log.LastIndexOf("<- ReqVerifyWorld { \"id\": \"10003\""));
        verify = verify.Substring(0, verify.IndexOf('}'));
        Assert.True(Count(log, verify) >= 2, "no second ReqVerifyWorld with the first token");
        Assert.Equal(1, Count(log, "<- ReqLogin {"));
        Assert.True(Count(output, "[Umeng] ProfileSignIn 10003") >= 2, "the lobby was not verified again");
    }

    [Fact]
    public void ANewRoleFliesTheTutorialWhoseExitReportsItAndOpensTheLobby()
    {
        using var session = new PlayerSession();
        // Past the start countdown the takeoff completes the first task and the next one's hint (GuideTaskConfig) shows.
        string output = session.Play(Tutorial.Replace("aircraft0\n", "aircraft0\nshow\n").Replace("wait 90\n", "wait 180\nshow\n") + "show");

        // The first starter tapped turns the preselected second one off, and Finish sends it.
        Assert.Contains("aircraft0 (on)", Shows(output)[1]);
        Assert.DoesNotContain("aircraft1 (on)", Shows(output)[1]);
        // The previewed starter has no shadow, and its frames go on without an error.
        Assert.DoesNotContain("at Aircraft.UpdateShadow", output);
        Assert.Contains("<- ReqCreateRole { \"name\": \"guest10003\", \"avatar\": \"Avatar1\", \"vehicleId\": \"SJ-1\" }", session.ServerLog);
        Assert.Contains("-> AckCreateRole { }", session.ServerLog);
        Assert.Contains("Scene loaded: Battle", output);
        Assert.Contains("GuideStart Done", Shows(output)[1]);
        Assert.Contains("Text_event \"Drag the stick to steer through the ring.\"", Shows(output)[2]);
        Assert.DoesNotContain("at BattleGuidance", Shows(output)[1]);
        Assert.Contains("<- ReqAckGuidance { \"guidanceFinshed\": true }", session.ServerLog);
        Assert.Contains("Scene loaded: Main", output.Substring(output.IndexOf("Scene loaded: Battle")));
        Assert.Contains("MainPanel(Clone)", Shows(output)[3]);
    }

    [Fact]
    public void AGuestBoundToGooglePlayKeepsItsRole()
    {
        using var session = new PlayerSession();
        string first = session.Play(Tutorial + "click GameMain/1-BasePanel/MainPanel(Clone)/MainPanel_LOW/PersonalInfo\nwait 3\nclick " + UserInfo + "Toggle04\nwait 3\nclick "
            + UserInfo + "AccountPanel/Content/Btn_Logout_SelreZo\nwait 40\nshow");
        session.Play(Start + "click " + Login + "/73196/73286\nwait 40");

        Assert.Contains("guest guest10003 bound to g10000000000001", session.ServerLog);
        Assert.Contains("Text \"509\"", Shows(first)[1]);
        Assert.Contains("<- ReqPreLogin { \"account\": \"g10000000000001\", \"accountType\": \"GooglePlay\" }", session.ServerLog);
        Assert.Equal(2, Count(session.ServerLog, "<- ReqVerifyWorld { \"id\": \"10003\""));
        Assert.Contains("-> AckVerifyWorld { \"roles\": \"guest10003\" }", session.ServerLog);
    }

    /// <summary>The account panel signs in the Facebook user, fetches its picture and name from the Graph service, binds the guest, shows the name and logs out.</summary>
    [Fact]
    public void AGuestBoundToFacebookShowsItsNameAndLogsOut()
    {
        using var session = new PlayerSession();
        string output = session.Play(Tutorial + "click GameMain/1-BasePanel/MainPanel(Clone)/MainPanel_LOW/PersonalInfo\nwait 3\nclick " + UserInfo + "Toggle04\nwait 3\nclick "
            + UserInfo + "AccountPanel/Content/Btn_Logout_Facebook\nwait 20\nshow\nclick " + UserInfo + "AccountPanel/Panel_Info/Btn_BuildAccount\nwait 10\nshow");

        string[] shows = Shows(output);
        Assert.Contains("<- ReqPreAccountUpgrade { \"accountId\": \"10000000000001\", \"accountType\": \"Facebook\" }", session.ServerLog);
        Assert.Contains("guest guest10003 bound to 10000000000001", session.ServerLog);
        Assert.Contains("Text_Name \"Local Facebook Tester\"", shows[1]);
        Assert.Contains("Scene loaded: Login", output.Substring(output.IndexOf("Panel_Info/Btn_BuildAccount")));
        Assert.Contains("LoginPanel(Clone)", shows[2]);
    }
}
