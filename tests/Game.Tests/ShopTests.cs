/*
 * Plays scripted sessions against the game client through PlayerSession and checks both the UI
 * dumps it prints and the server's message log. A script is newline-separated commands (wait,
 * type, click, key, drag, show) built from the path constants below. The prefixes chain LogIn into
 * OpenShop, OpenSJ2 and OpenPaint, so each test starts from the lobby, the shop or the paint
 * screen. In ServerLog, "<-" marks requests the server got, "->" its replies and "=>" pushed
 * notifications. The shared Player collection keeps these tests from running in parallel with each
 * other.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests;

/// <summary>
/// Hangar, paint, shop, wingman, emoji, coin and skill jobs, as the seeded tester (5000 gold, 500 diamonds, SJ-1, the
/// emoji pack EmojiPack1 and one box). Hidden child names are their ids' digits: the hangar's 78108 name, 78838 select
/// button, 78188/78210 paint button, 78910 select panel with 78940 the aircraft tab and 79202 its list (79528 an item's
/// name), 79588 the stats; the shop's tabs MQynxA6uk7e (aircraft), KssnxkwH4eq (wingmen), YWlnx1TjRmc (DIY: emoji
/// packs), z01nxIl207r (boxes), its box list jkknxw5MtDI and open button QpRnxz8sdOf, the emoji-pack popup hYAnsldCQ5x
/// with its price button HxXnsMDWh2p, and the wingman page vcgnxrNRAM3 (WingmanEquipPanel). "Name#1" is the second of
/// same-named items.
/// </summary>
[Collection("Player")]
public class ShopTests
{
    /// <summary>
    /// LogIn types into two children of this panel and clicks a third.
    /// </summary>
    const string Login = "GameMain/1-BasePanel/LoginPanel(Clone)/73306/";
    const string Base = "GameMain/1-BasePanel/";
    const string Pop = "GameMain/2-PopPanel/";
    const string Main = Base + "MainPanel(Clone)/Bottom/";
    const string Shop = Base + "ShopPanel(Clone)/";
    const string Detail = Base + "PlaneDetailPanel(Clone)/CardPanelBg/";
    const string Paint = Base + "PlanePaint(Clone)/PlaneDetailArea/";
    const string Coin = Pop + "CoinPanel(Clone)/ChildList/ApplicationItemBuyCoinPanel(Clone)";
    const string Money = Pop + "TitlePanel(Clone)/";
    /// <summary>
    /// Ok and Back are whole script lines ending in a newline, so they are concatenated straight
    /// into scripts.
    /// </summary>
    const string Ok = "click " + Pop + "ChoosePopup(Clone)/BtnOk\n";
    const string Back = "click " + Money + "TitleContext/BackBtn\nwait 5\n";

    /// <summary>The account log-in with the seeded tester, up to the lobby.</summary>
    const string LogIn = "wait 30\ntype " + Login + "73442 test@test.com\ntype " + Login + "73488 test1234\nclick " + Login + "73412\nwait 45\n";
    const string OpenShop = LogIn + "click " + Main + "ShopButton\nwait 5\n";
    /// <summary>The shop's aircraft item (SJ-2) opens its detail panel.</summary>
    const string OpenSJ2 = OpenShop + "click " + Shop + "body/SuitBg/ScrollView/Viewport/Content/ApplicationItemShopItem(Clone)/BuyBtn\nwait 5\n";
    /// <summary>
    /// Starts from the lobby like the other prefixes, so a second Play of it logs in again from
    /// scratch.
    /// </summary>
    const string OpenPaint = LogIn + "click " + Main + "HangarButton\nwait 5\nclick " + Base + "HangarPanel(Clone)/78188/78210\nwait 5\n";

    /// <summary>
    /// Text before the first dump lands at index 0, so the nth show is at index n.
    /// </summary>
    static string[] Shows(string output) => output.Split("> show");

    [Fact]
    public void HangarShowsTheFlownAircraftItsStatsAndTheOwnedListAndTheDetailPanelItsPaints()
    {
        using var session = new PlayerSession();
        // Three dumps: the hangar's select panel, the shop detail panel after stepping the skin
        // button, and that panel again after rotating to the next aircraft.
        string output = session.Play(LogIn + "click " + Main + "HangarButton\nwait 5\nclick " + Base + "HangarPanel(Clone)/78838\nwait 2\nshow\n" + Back
            + "click " + Main + "ShopButton\nwait 5\nclick " + Shop + "body/SuitBg/ScrollView/Viewport/Content/ApplicationItemShopItem(Clone)/BuyBtn\nwait 5\n"
            + "click " + Detail + "AirplaneSkinConfig/LastSkinBtn\nwait 2\nshow\nclick " + Detail + "RotateClockwise\nwait 2\nshow");

        string[] shows = Shows(output);
        Assert.Contains("78108 \"SJ-1 Swift\"", shows[1]);
        Assert.Contains("79356 \"A light all-round fighter.\"", shows[1]);
        // Speed 120 on the 50..200 scale of the constants.
        Assert.Contains("81414181430 (120/200)", shows[1]);
        Assert.Contains("79528 \"SJ-1 Swift\"", shows[1]);
        Assert.DoesNotContain("79528 \"SJ-2 Raptor\"", shows[1]);
        // The detail panel of the shop's SJ-2: its stats and prices, the next paint after the default; turning to the
        // next aircraft (the shop has one) starts again from its default paint.
        Assert.Contains("PlaneName \"A heavier fighter with more armour.\"", shows[2]);
        // A second stat, shown as a value over its maximum.
        Assert.Contains("81414481430 (1300/2000)", shows[2]);
        Assert.Contains("PriceText \"5000\"", shows[2]);
        Assert.Contains("Name \"Cobalt\"", shows[2]);
        Assert.DoesNotContain("Name \"Cobalt\"", shows[3]);
        Assert.Contains("Name \"mtPlaneShopDefaultPaint\"", shows[3]);
        // Browsing alone sends no purchase request.
        Assert.DoesNotContain("<- ReqBuyItem", session.ServerLog);
    }

    [Fact]
    public void BuyingAnAircraftMakesItUsableAndFlownInTheHangar()
    {
        using var session = new PlayerSession();
        // RightButton buys with gold; two Backs lead from the detail panel through the shop to the
        // lobby, where the hangar is opened.
        string output = session.Play(OpenSJ2 + "click " + Detail + "BottomButtons/RightButton\nwait 10\n" + Back + Back
            + "click " + Main + "HangarButton\nwait 5\nclick " + Base + "HangarPanel(Clone)/78838\nwait 2\nshow");

        Assert.Contains("<- ReqBuyItem { \"shopId\": \"Shop_SJ-2\", \"type\": \"Vehicle\", \"goldPrice\": 5000, \"num\": 1 }", session.ServerLog);
        // The reply lists no gold, since 5000 − 5000 leaves zero, while the diamonds stay at 500.
        Assert.Contains("-> AckBuyItem { \"shopId\": \"Shop_SJ-2\", \"itemType\": \"Vehicle\", \"diamond\": 500 }", session.ServerLog);
        // Buying also selects the new aircraft at index 1, so the hangar shows it as flown.
        Assert.Contains("<- ReqSelectVehicle { \"vehicleId\": \"SJ-2\", \"vehicleIndex\": 1 }", session.ServerLog);
        Assert.Contains("Text \"mtBuySuccessTips\"", output);
        Assert.Contains("78108 \"SJ-2 Raptor\"", output);
        Assert.Contains("79528 \"SJ-2 Raptor\"", output);
    }

    [Fact]
    public void TheFullSuitBringsTheAircraftWithItsPaintsForDiamonds()
    {
        using var session = new PlayerSession();
        // BuyButton takes the Suit package, paid in diamonds.
        string output = session.Play(OpenSJ2 + "click " + Detail + "BottomButtons/BuyButton\nwait 10\nshow");

        Assert.Contains("<- ReqBuyItem { \"shopId\": \"Shop_SJ-2\", \"type\": \"Vehicle\", \"itemPackage\": \"Suit\", \"diamondPrice\": 300, \"num\": 1 }", session.ServerLog);
        // The aircraft comes with two paints: an empty default entry and the blue one.
        Assert.Contains("{ \"id\": \"SJ-2\", \"usable\": true, \"paintList\": [ { }, { \"id\": \"SJ-2_Blue\" } ] }", session.ServerLog);
        // Gold stays at 5000 and diamonds drop 500 − 300 = 200.
        Assert.Contains("\"itemType\": \"Vehicle\", \"gold\": 5000, \"diamond\": 200 }", session.ServerLog);
        Assert.Contains("UnlockText \"mtPlaneShopAlreadyUnlockedTips\"", output);
    }

    [Fact]
    public void ATrialLeavesTooLittleGoldToBuyAndTheShortfallOpensTheCoinPanel()
    {
        using var session = new PlayerSession();
        // LeftButton takes the 500-gold Trial, then RightButton tries the full purchase with the
        // 4500 left.
        string output = session.Play(OpenSJ2 + "click " + Detail + "BottomButtons/LeftButton\nwait 10\nclick " + Detail + "BottomButtons/RightButton\nwait 10\nshow\n"
            + Ok + "wait 5\nshow");

        string[] shows = Shows(output);
        Assert.Contains("\"itemPackage\": \"Trial\", \"goldPrice\": 500", session.ServerLog);
        Assert.Contains("\"expireTime\"", session.ServerLog);
        // 4500 is under the 5000 price, so the server answers LackOfGold and leaves the gold as it
        // was.
        Assert.Contains("-> AckBuyItem { \"errorCode\": \"LackOfGold\", \"shopId\": \"Shop_SJ-2\", \"itemType\": \"Vehicle\", \"gold\": 4500", session.ServerLog);
        Assert.Contains("Text \"mtPurchaseFailureGoldNotEnoughTips\"", shows[1]);
        // The shortfall tip comes first; the coin panel opens only once Ok is clicked.
        Assert.DoesNotContain("CoinPanel(Clone)", shows[1]);
        // The coin panel on its gold packs: 1000 gold for diamonds.
        Assert.Contains("CoinPanel(Clone)", shows[2]);
        Assert.Contains("Content \"ui_purchase_tips\"", shows[2]);
        Assert.Contains("Num \"1000\"", shows[2]);
    }

    [Fact]
    public void APaintColourChosenOrMixedIsSavedAndKeptAfterANewLogIn()
    {
        using var session = new PlayerSession();
        // A swatch, then a colour mixed on the first preset's RGB sliders (0-255), released and confirmed.
        const string Sliders = Base + "PlanePaint(Clone)/ColorSlider/";
        string first = session.Play(OpenPaint + "click " + Paint + "ColorOutsideSliderArea/MainpartGroupToggle/Toggle4\nwait 10\nshow\n"
            + "click " + Paint + "ColorOutsideSliderArea/MainpartGroupToggle/Toggle2\nwait 3\ntype " + Sliders + "RValueSlider 200\ntype " + Sliders + "GValueSlider 100\n"
            + "type " + Sliders + "BValueSlider 50\nclick " + Sliders + "RValueSlider\nkey Mouse0\nclick " + Sliders + "ConfirmButton\nwait 10");
        // The second Play logs in again, so what it shows has come back from the server's saved
        // state.
        string second = session.Play(OpenPaint + "show");

        Assert.Contains("<- ReqSetVehiclePaint { \"vehicleId\": \"SJ-1\", \"paintData\": { \"currentColor\": \"FF333E\"", session.ServerLog);
        Assert.Contains("Text \"颜色保存成功\"", first);
        // The sliders' 200, 100 and 50 in hex are C8, 64 and 32, giving C86432.
        Assert.Contains("<- ReqSetVehiclePaint { \"vehicleId\": \"SJ-1\", \"paintData\": { \"currentColor\": \"C86432\"", session.ServerLog);
        Assert.Contains("Paint color: C86432", second);
    }

    [Fact]
    public void BuyingAPaintAddsItToTheAircraft()
    {
        using var session = new PlayerSession();
        // WearButton previews the next paint; BuyButton then buys that paint.
        string output = session.Play(OpenPaint + "click " + Paint + "WearButton\nwait 2\nshow\nclick " + Paint + "BuyButton\nwait 10\nshow");

        string[] shows = Shows(output);
        Assert.Contains("Description \"Crimson\"", shows[1]);
        Assert.Contains("<- ReqBuyItem { \"shopId\": \"Shop_SJ-1_Red\", \"type\": \"Paint\", \"goldPrice\": 1000, \"num\": 1 }", session.ServerLog);
        // The aircraft's paint list now holds the new paint.
        Assert.Contains("{ \"id\": \"SJ-1_Red\" }", session.ServerLog);
        Assert.Contains("Text \"购买成功\"", shows[2]);
        // 5000 − 1000 = 4000 gold after buying the paint.
        Assert.Contains("\"itemType\": \"Paint\", \"gold\": 4000", session.ServerLog);
    }

    [Fact]
    public void BuyingAnEmojiPackInTheShop()
    {
        using var session = new PlayerSession(true, "--start-diamond", "0");
        // The same script is played by both accounts; its show dumps the popup before anything is
        // paid.
        string buy = "click " + Shop + "YWlnx1TjRmc\nclick " + Shop + "body/NormalArea/Activity/ApplicationItemSkillItem(Clone)#1/BuyBtn\nwait 2\nshow\n"
            + "click " + Shop + "hYAnsldCQ5x/HxXnsMDWh2p\nwait 2\n";
        // Ok confirms the price; the second account's script adds a show before Ok, so its dumps
        // are one index later.
        string output = session.Play(OpenShop + buy + Ok + "wait 10\nshow");
        // Wingmate, with no diamonds, is told so and offered the diamond packs; nothing is sent.
        string poor = session.Play(OpenShop.Replace("test@test.com", "friend@test.com") + buy + "show\n" + Ok + "wait 5\nshow", second: true);

        string[] shows = Shows(output);
        Assert.Contains("Y0mnssXODte \"Ace Emojis", shows[1]);
        Assert.Contains("HxXnsMDWh2p", shows[1]);
        // 50 diamonds for the second pack.
        Assert.Contains("<- ReqBuyItem { \"shopId\": \"Shop_EmojiPack2\", \"type\": \"Emoji\", \"diamondPrice\": 50, \"num\": 1 }", session.ServerLog);
        // The pushed list now holds both packs, the seeded one first.
        Assert.Contains("=> NtfEmojiList { \"list\": [ { \"id\": \"EmojiPack1\" }, { \"id\": \"EmojiPack2\" } ] }", session.ServerLog);
        Assert.Contains("Text \"购买成功\"", shows[2]);
        // After buying, the popup's price button is gone.
        Assert.DoesNotContain("HxXnsMDWh2p", shows[2]);
        Assert.Contains("Text \"ui_no_enough_diamond\"", Shows(poor)[2]);
        Assert.Contains("Price \"$6.00\"", Shows(poor)[3]);
        // Only the first account's purchase reached the server; the account without diamonds was
        // stopped in the client.
        Assert.Single(Regex.Matches(session.ServerLog, "<- ReqBuyItem"));
    }

    [Fact]
    public void OpeningABoxShowsItsAwardAndEmptiesTheList()
    {
        using var session = new PlayerSession();
        // The long final wait lets the box finish opening before show.
        string output = session.Play(OpenShop + "click " + Shop + "z01nxIl207r\nclick " + Shop + "jkknxw5MtDI/ApplicationItemGiftItem(Clone)\nwait 2\n"
            + "click " + Shop + "QpRnxz8sdOf\nwait 120\nshow");

        Assert.Contains("<- ReqGetAward { \"awardId\": \"Box_Normal&\" }", session.ServerLog);
        // The servers' fixed random seed draws a paint for the aircraft flown from the shipped rows.
        Assert.Contains("-> AckGetAward { \"awardList\": [ { \"itemId\": \"Shop_SJ-1_Red\", \"itemNum\": 1 } ] }", session.ServerLog);
        // The box list is pushed again with no entries.
        Assert.Contains("=> NtfBoxList { }", session.ServerLog);
        Assert.Contains("PaintNameText \"Crimson Paint\"", output);
        // The award panel offers to use the paint at once.
        Assert.Contains("ItemUseBtn", output);
        // The list is rebuilt empty: the empty-list note shows.
        Assert.Contains("Name \"94496\"", output);
    }

    [Fact]
    public void AWingmanIsBoughtOnTheWingmanTabAndThenEquipped()
    {
        // The wingman's choice toggle, clicked once before buying and once after coming back to
        // the shop.
        const string Wingman = Shop + "vcgnxrNRAM3/¿¾¿ºñ¹ÿÿÁ·0";
        using var session = new PlayerSession();
        // The toggle is clicked, a wingman is chosen and shown, bought, then the shop is left and
        // reopened and the toggle clicked again.
        string output = session.Play(OpenShop + "click " + Shop + "KssnxkwH4eq\nclick " + Wingman + "\nwait 5\n"
            + "click " + Shop + "WingPanel/ChoicePanel/ApplicationItemWingItem(Clone)\nwait 2\nshow\nclick " + Pop + "WingmanBuyPanel/btns/buy_btn\nwait 10\n"
            + Back + "click " + Main + "ShopButton\nwait 5\nclick " + Wingman + "\nwait 10\nshow");

        string[] shows = Shows(output);
        // The wingman tab is the one shop tab on.
        Assert.Contains("KssnxkwH4eq (on)", shows[1]);
        Assert.DoesNotContain("MQynxA6uk7e (on)", shows[1]);
        // Each wingman kind is offered.
        foreach (string name in new[] { "Guardian Drone", "Bomber Drone", "Catcher Drone", "Decoy Drone", "Radar Drone" })
            Assert.Contains("ItemName \"" + name + "\"", shows[1]);
        // The selected wingman and its price of 800 gold.
        Assert.Contains("level \"Guardian Drone\"", shows[1]);
        Assert.Contains("Text \"800\"", shows[1]);
        Assert.Contains("<- ReqBuyItem { \"shopId\": \"Shop_Wingman1\", \"type\": \"Wingman\", \"goldPrice\": 800, \"num\": 1 }", session.ServerLog);
        // The pushed wingman list now holds the bought one.
        Assert.Contains("=> NtfWingmanList { \"list\": [ { \"id\": \"Wingman1\" } ] }", session.ServerLog);
        Assert.Contains("Text \"购买成功!\"", shows[2]);
        // Not held, the wingman's toggle took no click; held, it equips the aircraft flown.
        Assert.Single(session.ServerLog.Split("<- ReqSetWingman"), part => part.Contains("\"wingmanId\": \"Wingman1\""));
        Assert.Contains("<- ReqSetWingman { \"vehicleId\": \"SJ-1\", \"wingmanId\": \"Wingman1\" }", session.ServerLog);
        // The aircraft's data now names the wingman.
        Assert.Contains("\"wingmanID\": \"Wingman1\"", session.ServerLog);
        Assert.Contains("«¤©³ª¥ýøú©²ªąùĄĀ \"Guardian Drone\"", shows[2]);
        // Equipped, the wingman's choice is on and "none" is off.
        Assert.Contains("¿¾¿ºñ¹ÿÿÁ·0 (on)", shows[2]);
        Assert.DoesNotContain("ê¨ëÉù¢ïÉûÛûëÆëłû½·þ¸¹úÀñ·ÿ·ê¯ (on)", shows[2]);
    }

    [Fact]
    public void TwoEmojisDraggedIntoSlotsMakeTheLoadout()
    {
        const string Emoji = Shop + "EmojiPanel/";
        const string Item = Emoji + "ScrollView/ViewPort/Content/ApplicationItemEmojiItem(Clone)";
        using var session = new PlayerSession();
        // Each emoji is clicked, then dragged onto a slot; every drag sends the full loadout.
        string output = session.Play(OpenShop + "click " + Item + "\ndrag " + Item + " " + Emoji + "Panel/Pos0\nwait 10\n"
            + "click " + Item + "#1\ndrag " + Item + "#1 " + Emoji + "Panel/Pos1\nwait 10\nshow");

        // Six slots joined by "|", empty ones left blank: one emoji gives five pipes after it.
        Assert.Contains("<- ReqSetEmojis { \"emojiIds\": \"EmojiPack1_Thumb|||||\" }", session.ServerLog);
        Assert.Contains("<- ReqSetEmojis { \"emojiIds\": \"EmojiPack1_Thumb|EmojiPack1_Laugh||||\" }", session.ServerLog);
        // The server pushes the final loadout back.
        Assert.Contains("=> NtfEmojiUsing { \"ids\": \"EmojiPack1_Thumb|EmojiPack1_Laugh||||\" }", session.ServerLog);
        // The two slots show an icon, the others none.
        string slots = output.Split("\n      EmojiPanel\n")[^1].Split("\n        ScrollView")[0];
        // Splitting on the Icon line gives pieces one more than its count, so two icons give three
        // pieces.
        Assert.Equal(2, slots.Split("\n            Icon").Length - 1);
    }

    [Fact]
    public void GoldIsBoughtWithDiamonds()
    {
        using var session = new PlayerSession();
        // The gold Add button opens the coin panel; its first pack is chosen and then confirmed
        // with Ok.
        string output = session.Play(LogIn + "click " + Money + "OptionBtn/MoneyContext/Gold/Add\nwait 5\nclick " + Coin + "\nwait 2\nshow\n" + Ok + "wait 10\nshow");

        // The confirmation names the price and the gold bought.
        Assert.Matches("Text \"Spend 100 to buy [^\"]*1000", Shows(output)[1]);
        Assert.Contains("<- ReqBuyItem { \"shopId\": \"Shop_Gold1000\", \"type\": \"Gold\", \"diamondPrice\": 100, \"num\": 1 }", session.ServerLog);
        // 5000 + 1000 = 6000 gold and 500 − 100 = 400 diamonds.
        Assert.Contains("-> AckBuyItem { \"shopId\": \"Shop_Gold1000\", \"itemType\": \"Gold\", \"gold\": 6000, \"diamond\": 400 }", session.ServerLog);
        Assert.Contains("Text \"ui_purchase_result_success\"", output);
        // The new gold is shown with a thousands separator.
        Assert.Contains("Num \"6,000\"", output);
    }

    [Fact]
    public void ADiamondPackForRealMoneyEndsUnpaidInThePurchaseFailedPath()
    {
        using var session = new PlayerSession();
        // The diamond Add button opens the coin panel, whose first item is then bought.
        string output = session.Play(LogIn + "click " + Money + "PlayerInfoDetail/MoneyContext/Diamond/Add\nwait 5\nshow\nclick " + Coin + "\nwait 10\nshow");

        string[] shows = Shows(output);
        // The store's catalogue price of the pack.
        Assert.Contains("Price \"$6.00\"", shows[1]);
        Assert.Contains("<- ReqOrderForm { \"shopID\": \"Shop_Diamond60\", \"itemID\": \"diamond$60\" }", session.ServerLog);
        // The server opens an order before any payment is taken.
        Assert.Contains("-> AckOrderForm { \"orderFormIDClient\": \"order-1\", \"transactionState\": \"New_transaction\"", session.ServerLog);
        Assert.Contains("ErrorPopup(Clone)", shows[2]);
        Assert.Contains("Text \"ui_purchase_result_fail_messagePaymentDeclined\"", shows[2]);
        // Receipt validation fails, so the diamonds never reach 500 + 60 = 560.
        Assert.Contains("-> AckValidatingReceipt { \"transactionState\": \"Fail_transaction\" }", session.ServerLog);
        Assert.DoesNotContain("\"diamond\": 560", session.ServerLog);
        // The shown balance stays at the starting 500.
        Assert.Contains("Num \"500\"", shows[2]);
    }

    [Fact]
    public void TheSkillPanelListsTheUpgradableSkillsAndAnUpgradeAsksForASkillPoint()
    {
        using var session = new PlayerSession();
        // Opens the skill panel, shows it, then presses the upgrade button and shows again.
        string output = session.Play(LogIn + "click " + Main + "SkillButton\nwait 5\nshow\nclick " + Base + "SkillPanel(Clone)/LearningSkill/ShowMBox/Box/UpgradeBtn\nwait 2\nshow");

        string[] shows = Shows(output);
        // Both upgradable skills are listed.
        Assert.Contains("Icon \"Missile\"", shows[1]);
        Assert.Contains("Icon \"Sprint\"", shows[1]);
        Assert.Contains("LimitLvText \"Missile\"", shows[1]);
        Assert.Contains("attName (2) \"<color=#FFFFFF>170</color>\"", shows[1]);
        // The skill-point message appears only after the upgrade button is pressed.
        Assert.DoesNotContain("升级技能需要1个技能点~", shows[1]);
        Assert.Contains("Text \"升级技能需要1个技能点~\"", shows[2]);
    }
}
