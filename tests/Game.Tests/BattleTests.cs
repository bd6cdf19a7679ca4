using System.Globalization;
using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests;

/// <summary>
/// Actions inside a battle, in the F6 test flight (local: the server only lets the client reach the login screen): steering with the touch rocker, a power-up
/// filling the left skill slot and firing it, a skill burnt by dragging its button away, boost, rear view, death and respawn, pause and resume, and the debug keys F8, F11, F12;
/// and an emoji of the player's loadout in a campaign flight.
/// </summary>
[Collection("Player")]
public class BattleTests
{
    const string Panel = "GameMain/1-BasePanel/BattlePanel(Clone)/";
    const string Controls = Panel + "Controls/RightContainer/";
    const string Self = "AircraftRoot/无名小";

    /// <summary>F6 on the login screen, then frames until the start countdown is over and the aircraft flies its first leg.</summary>
    const string Fly = "wait 60\nkey F6\nwait 150\n";

    /// <summary>The position and facing the last <c>where</c> before <paramref name="end"/> printed for the own aircraft.</summary>
    static (float[] at, float[] facing) Where(string output, int end = -1)
    {
        MatchCollection all = Regex.Matches(end < 0 ? output : output.Substring(0, end), Regex.Escape(Self) + @" at \(([^)]*)\) facing \(([^)]*)\)");
        Match m = all[all.Count - 1];
        float[] Parse(string s) => Array.ConvertAll(s.Split(", "), x => float.Parse(x, CultureInfo.InvariantCulture));
        return (Parse(m.Groups[1].Value), Parse(m.Groups[2].Value));
    }

    /// <summary>The lines of the <paramref name="k"/>-th `show` (from 0) from the object <paramref name="name"/> down to the next object at its depth or above.</summary>
    static string Shown(string output, string name, int k) => PlayerSession.Subtree(output.Split("> show")[k + 1], name);

    [Fact]
    public void DraggingTheTouchRockerSteersTheAircraftOffItsCourse()
    {
        using var session = new PlayerSession();
        // A first finger down on the rocker, then moved right within the guide: the autopilot gives way and the aircraft turns.
        string output = session.Play(Fly + "where " + Self + "\ndrag " + Controls + "Rocker 600,300\nwait 1\ndrag " + Controls + "Rocker 640,300\nwait 20\nwhere " + Self);

        var before = Where(output, output.IndexOf("> drag"));
        var after = Where(output);
        Assert.True(after.facing[0] - before.facing[0] > 0.1f, "facing " + string.Join(",", after.facing));
        Assert.True(after.at[0] > before.at[0] && after.at[2] > before.at[2]);
    }

    [Fact]
    public void APowerUpFlownThroughFillsTheLeftSlotAndTheButtonFiresItAndADragAwayBurnsASkill()
    {
        using var session = new PlayerSession();
        string output = session.Play(Fly + "key F12\nwait 20\nshow\nclick " + Controls + "btn_LeftOp\nwait 3\nshow\nkey F3\nwait 2\ndrag " + Controls + "btn_Right 640,700\nwait 3\nshow");

        // The map's power-up lies on the first leg in the own lane: its random skill (a missile or a speed-up) lands in the left slot.
        Assert.Matches("LeftSkill \"L:(44554|SkillSpeedUp)\"", Shown(output, "Line0", 0));
        Assert.Contains("Button_Count \"1\"", Shown(output, "btn_LeftOp", 0));
        Assert.DoesNotContain("Button_Count", Shown(output, "btn_Right", 0));
        // The left button fires it: the slot is empty again.
        Assert.Contains("LeftSkill \"L:\"", Shown(output, "Line0", 1));
        Assert.DoesNotContain("Button_Count \"1\"", Shown(output, "btn_LeftOp", 1));
        // F3 fills both slots; the right button dragged away burns its skill, and the left one keeps its own.
        Assert.Contains("RightSkill \"R:\"", Shown(output, "Line0", 2));
        Assert.Matches("LeftSkill \"L:.+\"", Shown(output, "Line0", 2));
    }

    [Fact]
    public void TheBoostButtonSpendsTheEnergy()
    {
        using var session = new PlayerSession();
        string output = session.Play(Fly + "wait 20\nshow\nclick " + Controls + "btn_SpeedUp\nwait 3\nshow");

        int Energy(int k) => int.Parse(Regex.Match(Shown(output, "Boost", k), "Text \"([0-9]+)/100\"").Groups[1].Value);
        Assert.True(Energy(0) > 0);
        Assert.True(Energy(1) < Energy(0));
    }

    [Fact]
    public void TheRearViewButtonLocksTheSkillButtonsUntilPressedAgain()
    {
        using var session = new PlayerSession();
        string output = session.Play(Fly + "click " + Controls + "btnBackward\nwait 3\nshow\nclick " + Controls + "btnBackward\nwait 3\nshow");

        Assert.Contains("Button_Icon_Mask", Shown(output, "btn_LeftOp", 0));
        Assert.Contains("Button_Icon_Mask", Shown(output, "btn_Right", 0));
        Assert.DoesNotContain("Button_Icon_Mask", Shown(output, "RightContainer", 1));
    }

    [Fact]
    public void PauseOpensTheCampaignPauseMenuHoldsTheFlightAndItsRestartButtonResumes()
    {
        using var session = new PlayerSession();
        const string Menu = "GameMain/2-PopPanel/GamePause(Clone)/Background/Chaofan/Background/BattlePause/";
        string output = session.Play(Fly + "click " + Panel + "Pause\nwait 2\nshow\nwhere " + Self + "\nwait 30\nwhere " + Self + "\nclick " + Menu + "BtnRestart\nwait 2\nshow\nwait 10\nwhere " + Self);

        // A single-player flight gets the layout with the menu (restart the level) button.
        string menu = Shown(output, "GamePause(Clone)", 0);
        Assert.Contains("BtnMenu", menu);
        Assert.Contains("BtnRestart", menu);
        Assert.DoesNotContain("NormalMatch", menu);
        Assert.DoesNotContain("GamePause(Clone)", Shown(output, "2-PopPanel", 1));
        Assert.Contains("BattlePanel(Clone)", Shown(output, "1-BasePanel", 1));
        // Under the menu the aircraft stays where it is; resumed, it flies on.
        float Z(int end) => Where(output, end).at[2];
        Assert.Equal(Z(output.IndexOf("> wait 30")), Z(output.IndexOf("> click " + Menu)));
        Assert.True(Z(-1) > Z(output.IndexOf("> click " + Menu)));
    }

    [Fact]
    public void TheOwnAircraftDiesAndAfterTheReliveTimeRespawnsOnTheRacePathAndCanDieAgain()
    {
        using var session = new PlayerSession();
        // F5 (the flight's debug self-destruct) kills the own aircraft.
        string output = session.Play(Fly + "wait 5\nkey F5\nwait 2\nwhere " + Self + "\nshow\nwait 100\nwhere " + Self + "\nkey F5\nwait 2\nshow");

        Assert.Contains("ChatContent \"<color=#BA9AFF>my.task2venator.nosuicide</color>\"", Shown(output, "BattleWaring", 0));
        var dead = Where(output, output.IndexOf("> wait 100"));
        var respawned = Where(output);
        // Dead it stays where it fell; three seconds later it is back on the path's middle at the same distance, flying on from there.
        Assert.True(dead.at[0] < -6f);
        Assert.Equal(0f, respawned.at[0]);
        Assert.InRange(respawned.at[2], dead.at[2], dead.at[2] + 0.3f);
        // Flying again, it can die again.
        Assert.Contains("ChatContent \"<color=#BA9AFF>my.task2venator.nosuicide</color>\"", Shown(output, "BattleWaring", 1));
    }

    [Fact]
    public void AnEmojiOfTheLoadoutPlaysOnTheOwnAircraftInACampaignFlight()
    {
        const string Login = "GameMain/1-BasePanel/LoginPanel(Clone)/73306/";
        const string Shop = "GameMain/1-BasePanel/ShopPanel(Clone)/EmojiPanel/";
        const string Item = Shop + "ScrollView/ViewPort/Content/ApplicationItemEmojiItem(Clone)";
        using var session = new PlayerSession();
        // Log in, put the first emoji into the loadout's first slot in the shop, back to the lobby, fly the first level.
        string output = session.Play("wait 30\ntype " + Login + "73442 test@test.com\ntype " + Login + "73488 test1234\nclick " + Login + "73412\nwait 45\n"
            + "click GameMain/1-BasePanel/MainPanel(Clone)/Bottom/ShopButton\nwait 5\nclick " + Item + "\ndrag " + Item + " " + Shop + "Panel/Pos0\nwait 10\n"
            + "click GameMain/2-PopPanel/TitlePanel(Clone)/TitleContext/BackBtn\nwait 5\nclick GameMain/1-BasePanel/MainPanel(Clone)/Setting\nwait 20\n"
            + "click GameMain/1-BasePanel/GamePersonalPanel(Clone)/Container_Right/TogParent/ApplicationItemPrefab(Clone)#0\nwait 10\n"
            + "click GameMain/1-BasePanel/PersonalReadyPanel(Clone)/InfoTitle/Posters/StartButton\nwait 120\nshow\nclick " + Panel + "Weapon2/Emoji0\nwait 2\nshow");

        Assert.Contains("=> NtfEmojiUsing { \"ids\": \"EmojiPack1_Thumb|||||\" }", session.ServerLog);
        // The battle's emoji panel offers the loadout's one emoji in its first slot.
        string panel = Shown(output, "Weapon2", 0);
        Assert.Contains("Emoji0\n          pressedimg", panel);
        Assert.Equal(1, panel.Split("pressedimg").Length - 1);
        // Chosen, it closes and shows over the own aircraft's title (the first aircraft), as a firework.
        Assert.Equal("", Shown(output, "Weapon2", 1));
        string own = Shown(output, "AircraftRoot", 1).Split("\n  SJ-")[0];
        Assert.Contains("Firework", own);
        Assert.DoesNotContain("[Exception]", output.Substring(output.LastIndexOf("> click")));
    }

    [Fact]
    public void DebugKeysShowTheStatsOverlayTakeAScreenshotAndFinishTheOthers()
    {
        using var session = new PlayerSession();
        string output = session.Play(Fly + "key F12\nwait 2\nshow\nkey F11\nkey F8\nwait 1");

        // F12: a line per aircraft (the overlay has four) with its rank, HP, energy, speed and skills.
        string overlay = Shown(output, "Attr", 0);
        Assert.Contains("Line0 \"无名小\"", overlay);
        Assert.Contains("HP \"HP:1000/1000\"", overlay);
        Assert.Contains("Line3 ", overlay);
        Assert.DoesNotContain("IndexOutOfRangeException", output);
        Assert.Matches("ScreenCapture: .*/Screenshots/ScreenShot_\\d{4}_\\d\\d_\\d\\d_\\d\\d_\\d\\d_\\d\\d\\.png", output);
        // F8: every other aircraft finishes at once; the own one is put before the finish line.
        string f8 = output.Substring(output.IndexOf("> key F8"));
        Assert.Equal(7, f8.Split(" finish\n").Length - 1);
        Assert.DoesNotContain("Self finished", f8);
    }

    [Fact]
    public void DivingIntoTheGroundKillsTheAircraftAndItRespawnsOnThePathAndFliesOn()
    {
        using var session = new PlayerSession();
        // The rocker pushed up pitches the nose down; the ground under the own lane lies just below the flight height.
        // It comes back ReliveTime after its death, which falls some frames earlier or later with the start: look every frame.
        string output = session.Play(Fly + "drag " + Controls + "Rocker 600,300\nwait 1\ndrag " + Controls + "Rocker 600,260\nwait 40\nkey F12\nwait 2\nshow\nwait 70\n"
            + string.Concat(Enumerable.Repeat("wait 1\nwhere " + Self + "\n", 60)));

        // The dive into the ground's steep face sinks the aircraft: full crash damage, dead.
        Assert.Contains("HP \"HP:0/1000\"", Shown(output, "Line0", 0));
        Assert.Contains("ChatContent \"<color=#BA9AFF>my.task2venator.die</color>\"", Shown(output, "BattleWaring", 0));
        // The first where on the path (x 0) is the respawned aircraft's.
        int back = output.IndexOf(Self + " at (0.00, ");
        Assert.True(back > 0, output);
        var respawned = Where(output, output.IndexOf('\n', back));
        Assert.Equal(0f, respawned.at[0]);
        // Back in flight it moves on along the path to the finish.
        Assert.True(Where(output).at[2] > respawned.at[2]);
        Assert.Contains("Self finished", output.Substring(back));
    }

    [Fact]
    public void TwoQuickPressesOfTheAvoidButtonRollTheAircraftForItsEnergy()
    {
        using var session = new PlayerSession();
        // Two presses in one frame (within RollTouch's 300 ms) make a barrel roll. At the start the energy is short of
        // EscapeEnergyConsum: the roll dodges nothing. LeftControl (the flight's keyboard cheat) fills the energy and boosts.
        const string Roll = "click " + Controls + "btn_Avoid\nclick " + Controls + "btn_Avoid\n";
        string output = session.Play(Fly + Roll + "wait 2\nshow\nwait 25\nkey LeftControl\nshow\n" + Roll + "show");

        Assert.Contains("ChatContent \"<color=#BA9AFF>not.enough.energy</color>\"", Shown(output, "BattleWaring", 0));
        // With the energy the roll takes EscapeEnergyConsum (20) of it, besides the boost's two frames.
        int Energy(int k) => int.Parse(Regex.Match(Shown(output, "Boost", k), "Text \"([0-9]+)/100\"").Groups[1].Value);
        Assert.InRange(Energy(1) - Energy(2), 20, 25);
    }

    [Fact]
    public void TheLeftSlotsMissileFliesAtTheAircraftInTheSightAndHitsIt()
    {
        const string Maps = "GameMain/DebugMgr/IpAddressIPv6_Canvas/Ip_Dropdown";
        using var session = new PlayerSession();
        // The debug panel's map list puts the long course (M001) under the F6 test flight; the power-up on the own lane there
        // is a missile (PowerUpGenConfig). Late in the first leg the aircraft beside the own one comes into the sight and is locked;
        // about a second after the first shot the own aircraft flies through a second missile (PowerUpMissile2) further on its lane.
        const string Fire = "click " + Controls + "btn_LeftOp\nwait 15\nshow\n";
        string output = session.Play("wait 60\nclick GameMain/DebugMgr/ShowDebug\nclick " + Maps + "\nclick " + Maps + "/Dropdown List/Item 1: M001\n"
            + "key F6\nwait 150\nkey F12\nwait 660\nshow\n" + Fire + "wait 35\n" + Fire + "wait 30\n" + Fire);

        Assert.Contains("LeftSkill \"L:44554\"", Shown(output, "Line0", 0));
        Assert.Contains("HP \"HP:1000/1000\"", Shown(output, "Line1", 0));
        // Fired, the missile leaves the slot and takes its damage (150) off the locked aircraft.
        Assert.Contains("LeftSkill \"L:\"", Shown(output, "Line0", 1));
        Assert.Contains("HP \"HP:850/1000\"", Shown(output, "Line1", 1));
        // The second missile refills the slot, but 1.7 s after the shot the slot still cools down (the skill's CD, 3 s): outside
        // strafe and battle royale no cooldown mask is drawn, the button takes the click and nothing is fired.
        Assert.Contains("LeftSkill \"L:44554\"", Shown(output, "Line0", 2));
        Assert.Contains("Button_Count \"1\"", Shown(output, "btn_LeftOp", 2));
        Assert.DoesNotContain("Button_Icon_Mask", Shown(output, "btn_LeftOp", 2));
        Assert.Contains("HP \"HP:850/1000\"", Shown(output, "Line1", 2));
        // Past the cooldown (3.2 s after the first shot) the same click fires the second charge at the aircraft.
        Assert.Contains("LeftSkill \"L:\"", Shown(output, "Line0", 3));
        Assert.Contains("HP \"HP:700/1000\"", Shown(output, "Line1", 3));
        // Each explosion tunes the missile's light.
        Assert.DoesNotContain("[Exception]", output);
    }

    [Fact]
    public void TheWingmanEquippedInTheHangarFliesBesideTheOwnAircraftInACampaignFlight()
    {
        const string Login = "GameMain/1-BasePanel/LoginPanel(Clone)/73306/";
        const string Shop = "GameMain/1-BasePanel/ShopPanel(Clone)/";
        const string Back = "click GameMain/2-PopPanel/TitlePanel(Clone)/TitleContext/BackBtn\nwait 5\n";
        const string Wingmen = "click " + Shop + "vcgnxrNRAM3/¿¾¿ºñ¹ÿÿÁ·0\nwait 10\n";
        const string List = "GameMain/1-BasePanel/GamePersonalPanel(Clone)/Container_Right/TogParent/";
        using var session = new PlayerSession();
        // Log in, buy the Guardian Drone on the shop's wingman tab, equip it on the wingman page, fly Stage1's first level.
        string output = session.Play("wait 30\ntype " + Login + "73442 test@test.com\ntype " + Login + "73488 test1234\nclick " + Login + "73412\nwait 45\n"
            + "click GameMain/1-BasePanel/MainPanel(Clone)/Bottom/ShopButton\nwait 5\nclick " + Shop + "KssnxkwH4eq\n" + Wingmen
            + "click " + Shop + "WingPanel/ChoicePanel/ApplicationItemWingItem(Clone)\nwait 2\nclick GameMain/2-PopPanel/WingmanBuyPanel/btns/buy_btn\nwait 10\n"
            + Back + "click GameMain/1-BasePanel/MainPanel(Clone)/Bottom/ShopButton\nwait 5\n" + Wingmen + Back
            + "click GameMain/1-BasePanel/MainPanel(Clone)/Setting\nwait 20\nclick " + List + "TogParent/BigToggle0/ApplicationItemPrefabLittle(Clone)#4\nwait 10\n"
            + "click " + List + "ApplicationItemPrefab(Clone)#0\nwait 10\nclick GameMain/1-BasePanel/PersonalReadyPanel(Clone)/InfoTitle/Posters/StartButton\nwait 190\n"
            + "where AircraftRoot/Tester\nwhere AircraftRoot/Guardian Drone#0\nwhere AircraftRoot/Guardian Drone#1\nshow");

        Assert.Contains("<- ReqSetWingman { \"vehicleId\": \"SJ-1\", \"wingmanId\": \"Wingman1\" }", session.ServerLog);
        // The loadout's wingman (AircraftInfo.wingman) gives the own aircraft two drones, flying with it; the others have none.
        string root = Shown(output, "AircraftRoot", 0);
        Assert.Equal(2, root.Split("\n  Guardian Drone").Length - 1);
        float Z(string name) => float.Parse(Regex.Match(output, Regex.Escape(name) + @" at \([^,]*, [^,]*, ([^)]*)\)").Groups[1].Value, CultureInfo.InvariantCulture);
        Assert.Equal(Z("AircraftRoot/Tester"), Z("Guardian Drone#0"), 3f);
        Assert.Equal(Z("AircraftRoot/Tester"), Z("Guardian Drone#1"), 3f);
    }
}
