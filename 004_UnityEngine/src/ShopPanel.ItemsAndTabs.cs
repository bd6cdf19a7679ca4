/*
 * Builds the shop's item lists and the emoji pack popup, sends buy requests, rebuilds the sets of
 * owned items from player data, and restyles tabs as they toggle. InitShopItems sorts shop configs
 * by type into aircraft and emoji lists and creates one list item per entry. InitNormalShopItem
 * fills the popup for one pack and wires its price button to a PackOffer whose message and
 * follow-up action depend on the currency and the player's balance. Its owned check reads
 * ownedEmojiPackIds as RefreshOwnedItems last filled it, so that refresh has to run first for the
 * button to hide correctly.
 */
using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;
using Protocols;
using UnityEngineExt;

public partial class ShopPanel : UIControllerBase
{
    private sealed partial class PackShopEntry
    {
        /// <summary>
        /// Pairs one shop config with the panel that shows it, so a PackOffer built from this entry
        /// can reach both.
        /// </summary>
        public ShopConfig shopConfig;
        public ShopPanel panel;
    }

    private sealed partial class PackOffer
    {
        public PackShopEntry entry;
        /// <summary>
        /// The message for the price button: a purchase confirmation when the balance covers the
        /// price, otherwise a not-enough-currency notice.
        /// </summary>
        public string str;
        public string[] price;
        /// <summary>
        /// The follow-up chosen alongside str: a buy method on this offer, or the panel's gold or
        /// diamond top-up.
        /// </summary>
        public Action action;
    }

    private sealed partial class PackPurchase
    {
        /// <summary>
        /// Each BuyItem call makes its own record, so overlapping requests do not overwrite each
        /// other's id, count or prices.
        /// </summary>
        public string id;
        public int count;
        public int gold;
        public int diamond;
        public ShopPanel panel;
    }

    void InitNormalShopItem(ShopConfig cs)
    {
        var shop = new PackShopEntry();
        shop.shopConfig = cs;
        shop.panel = this;
        WqbnsIBCkNk.Clear();

        var emojiCount = 0;
        var emojiIds = ConfigManager.GetEmojiIds();
        for (var i = 0; i < emojiIds.Length; i++)
        {
            // The pack id is the emoji id up to its last underscore, so "abc_x_3" gives "abc_x"
            // and matches only a pack whose ItemID is "abc_x".
            var item1 = emojiIds[i].Substring(0, emojiIds[i].LastIndexOf('_'));
            if (shop.shopConfig.ItemID != item1)
            {
                continue;
            }

            var emojiConfig = ConfigManager.GetEmojiConfig(emojiIds[i]);
            var go = Instantiate(emojiPrefab);
            go.transform.SetParent(emojiGrid, false);
            go.transform.Find("Desc").GetComponent<Text>().text = string.Empty;
            go.GetComponent<Image>().overrideSprite = AtlasManager.LoadSprite(emojiConfig.Icon);
            emojiCount++;
        }

        // emojiCount now holds the number of emoji ids that matched this pack, and it goes into
        // the pack title.
        var pack = ConfigManager.GetEmojiPackConfig(shop.shopConfig.ItemID);
        emojiPackDescText.text = pack.Desc;
        emojiPackNameText.text = pack.Name + String.Format(StringManager.GetString("ui_emoji_pack_count"), emojiCount);

        var owned = ownedEmojiPackIds.Contains(shop.shopConfig.ItemID);

        // Only emoji-type entries get a popup and a price button; any other type stops here, after
        // the grid and texts are filled.
        if (shop.shopConfig.Type != ShopTypeEmoji)
        {
            return;
        }

        var offer = new PackOffer();
        offer.entry = shop;
        offer.action = null;
        emojiPackPopup.gameObject.SetActive(true);
        // A pack without a price has no price button.
        emojiPackPriceButton.gameObject.SetActive(!string.IsNullOrEmpty(shop.shopConfig.Price));
        if (string.IsNullOrEmpty(shop.shopConfig.Price))
        {
            return;
        }

        // Judging by the branches below, index 0 holds the gold amount and index 1 the diamond
        // amount.
        offer.price = Utility.GetMoney(shop.shopConfig.Price);
        offer.str = string.Empty;

        // The first letter picks the currency, 'G' for gold and 'D' for diamonds; any other letter
        // leaves str empty and action null.
        if (shop.shopConfig.Price[0] == 'G')
        {
            // The balance is compared with the parsed price, so an equal balance counts as enough.
            if (Singleton<PlayerManager>.Instance.PlayerData.gold >= int.Parse(offer.price[0]))
            {
                offer.str = String.Format(StringManager.GetString("ui_purchase_confirm"), int.Parse(offer.price[0]), Utility.ColorText(Palette.Yellow_Common, shop.shopConfig.Name));
                offer.action = offer.BuyWithGold;
            }
            else
            {
                offer.str = StringManager.GetString("ui_no_enough_gold");
                offer.action = OpenGoldPanel;
            }

            emojiPackPriceButton.transform.Find("Image").GetComponent<Image>().overrideSprite = goldIcon;
            emojiPackPriceButton.transform.Find("Price").GetComponent<Text>().text = offer.price[0];
        }
        else if (shop.shopConfig.Price[0] == 'D')
        {
            if (Singleton<PlayerManager>.Instance.PlayerData.diamond >= int.Parse(offer.price[1]))
            {
                offer.str = String.Format(StringManager.GetString("ui_purchase_confirm_show"), int.Parse(offer.price[1]), Utility.ColorText(Palette.Yellow_Common, shop.shopConfig.Name));
                offer.action = offer.BuyWithDiamond;
            }
            else
            {
                offer.str = StringManager.GetString("ui_no_enough_diamond");
                offer.action = OpenDiamondPanel;
            }

            emojiPackPriceButton.transform.Find("Image").GetComponent<Image>().overrideSprite = blueIcon;
            emojiPackPriceButton.transform.Find("Price").GetComponent<Text>().text = offer.price[1];
        }

        // Listeners are cleared before the new one is added, so each click calls only the offer
        // built for the pack on show.
        emojiPackPriceButton.onClick.RemoveAllListeners();
        emojiPackPriceButton.onClick.AddListener(offer.AskToBuy);

        // An owned pack keeps its filled texts, but the price button is hidden again, even when it
        // has a price.
        if (owned)
        {
            emojiPackPriceButton.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The purchase record keeps the id, count and prices for the reply handler OnAckBuyItem; the request
    /// waits up to 5 seconds.
    /// </summary>
    void BuyItem(string shopId, int count, long type, int gold, int diamond, int currency, ItemPackage package)
    {
        var purchase = new PackPurchase();
        purchase.id = shopId;
        purchase.count = count;
        purchase.gold = gold;
        purchase.diamond = diamond;
        purchase.panel = this;

        var request = new ReqBuyItem
        {
            shop_id = purchase.id,
            type = (ItemType)type,
            gold_price = purchase.gold,
            diamond_price = purchase.diamond,
            currency_price = currency,
            num = purchase.count
        };
        // The request carries the shop id, item type, gold, diamond and currency prices, and the
        // count.
        Singleton<PlayerManager>.Instance.RequestAndReceiveMessage<ReqBuyItem, AckBuyItem>(request, purchase.OnAckBuyItem, 5f);
    }

    void InitShopItems()
    {
        string s;

        // The id list is read from config only once and reused on later calls.
        if (shopIds == null)
        {
            shopIds = ConfigManager.GetShopIds();
        }
        for (var d = 0; d < shopIds.Length; d++)
        {
            s = shopIds[d];
            ShopConfig cs = ConfigManager.GetShopConfig(s);

            if (cs.Type == ShopTypeAircraft)
            {
                string version = Utility.GetClientVersion();
                AircraftConfig ac = ConfigManager.GetAircraftConfig(cs.ItemID);
                // Aircraft whose version check fails against the client version are left out, and
                // shop types other than aircraft and emoji are skipped.
                if (Utility.CompareVersion(version, ac.Version))
                {
                    aircraftShopConfigs.Add(cs);
                }
            }
            else if (cs.Type == ShopTypeEmoji)
            {
                emojiShopConfigs.Add(cs);
            }
        }

        // One list item is created for each collected config, in config order, so item i lines up
        // with config i.
        int j = 0;
        while (j < aircraftShopConfigs.Count)
        {
            GameObject item = Instantiate(aircraftPrefab);
            item.transform.SetParent(base.transform.Find("body/SuitBg/ScrollView/Viewport/Content"), false);
            aircraftShopItems.Add(item);
            j++;
        }

        int k = 0;
        while (k < emojiShopConfigs.Count)
        {
            // Emoji entries use weaponPrefab and go under the NormalArea activity node, not the
            // suit scroll view.
            GameObject item = Instantiate(weaponPrefab);
            item.transform.SetParent(base.transform.Find("body/NormalArea/Activity"), false);
            emojiShopItems.Add(item);
            k++;
        }
    }

    void RefreshOwnedItems()
    {
        string id;
        Google.Protobuf.Collections.RepeatedField<VehicleData> vehicleDataList;
        long time;

        // All five owned collections are cleared first, so each call rebuilds them from the
        // player's current data alone.
        ownedAircraftIds.Clear();
        ownedPaintIds.Clear();
        ownedAircraftSecondsLeft.Clear();
        ownedEmojiPackIds.Clear();
        ownedWingmanIds.Clear();

        vehicleDataList = Singleton<PlayerManager>.Instance.VehicleDataList;
        for (int i = 0; i < vehicleDataList.Count; i++)
        {
            // Unusable vehicles are skipped entirely, so ownedAircraftIds and ownedAircraftSecondsLeft stay
            // index-aligned: entry i of each is the same vehicle.
            if (!vehicleDataList[i].usable)
            {
                continue;
            }

            id = vehicleDataList[i].id;
            ownedAircraftIds.Add(id);

            // An expire_time of zero is stored as GlobalData.perpetual instead of a countdown.
            if (vehicleDataList[i].expire_time == 0)
            {
                time = GlobalData.perpetual;
            }
            else
            {
                // Both times are divided by 1000 before subtracting: an expire_time of 10,000,000
                // and a server time of 9,400,000 give 10000 - 9400 = 600. A vehicle that has
                // already expired gets 0 after the clamp below.
                time = vehicleDataList[i].expire_time / 1000 - Singleton<PlayerManager>.Instance.ServerTime / 1000;
                if (time <= 0)
                {
                    time = 0;
                }
            }

            ownedAircraftSecondsLeft.Add(time);
        }

        Google.Protobuf.Collections.RepeatedField<EmojiData> EmojiDataList = Singleton<PlayerManager>.Instance.EmojiDataList;
        for (int i = 0; i < EmojiDataList.Count; i++)
        {
            ownedEmojiPackIds.Add(EmojiDataList[i].id);
        }

        Google.Protobuf.Collections.RepeatedField<WingmanData> wingmanList = Singleton<PlayerManager>.Instance.WingmanDataList;
        for (int i = 0; i < wingmanList.Count; i++)
        {
            ownedWingmanIds.Add(wingmanList[i].id);
        }
    }

    void OnDIYTabChanged(bool isOn)
    {
        // shopTog is set whether the toggle turns on or off, so it ends up as whichever tab
        // handler ran last.
        GlobalData.instance.shopTog = diyTabToggle;
        Text text = diyTabToggle.GetComponentInChildren<Text>();
        if (isOn)
        {
            // The three flags passed to RefreshView are true only in the active tab's position;
            // the currency tab passes all false.
            RefreshView(!isOn, !isOn, isOn);
            text.color = Color.white;
            // A selected tab label moves to size 60 in full white, and a deselected one to size 42
            // at 30% opacity. The other three tab handlers use the same values.
            TweenFontSize(text, 60);
            // Only the DIY, aircraft and wingman tabs call Refresh with their PanelIndex; the
            // currency tab calls SetChildPanel.
            Refresh(PanelIndex.DIY);
        }
        else
        {
            TweenFontSize(text, 42);
            text.color = new Color(1, 1, 1, 0.3f);
        }
    }

    void OnCurrencyTabChanged(bool isOn)
    {
        GlobalData.instance.shopTog = currencyTabToggle;
        // The currency page is the only page this handler shows or hides directly.
        currencyPage.gameObject.SetActive(isOn);
        // This runs on both edges: turning on passes all false, and turning off passes all true.
        RefreshView(!isOn, !isOn, !isOn);
        Text text = currencyTabToggle.GetComponentInChildren<Text>();

        if (isOn)
        {
            SetChildPanel();
            text.color = Color.white;
            TweenFontSize(text, 60);
        }
        else
        {
            TweenFontSize(text, 42);
            text.color = new Color(1, 1, 1, 0.3f);
        }
    }

    void OnNormalTabChanged(bool isOn)
    {
        GlobalData.instance.shopTog = normalTabToggle;
        Text text = normalTabToggle.GetComponentInChildren<Text>();
        if (isOn)
        {
            // The aircraft tab sets the first flag, the wingman tab the second and the DIY tab the
            // third.
            RefreshView(isOn, !isOn, !isOn);
            TweenFontSize(text, 60);
            text.color = Color.white;
            Refresh(PanelIndex.Aircraft);
        }
        else
        {
            text.color = new Color(1, 1, 1, 0.3f);
            TweenFontSize(text, 42);
        }
    }

    void OnWingmanTabChanged(bool isOn)
    {
        GlobalData.instance.shopTog = wingmanTabToggle;
        Text text = wingmanTabToggle.GetComponentInChildren<Text>();
        if (isOn)
        {
            RefreshView(!isOn, isOn, !isOn);
            TweenFontSize(text, 60);
            text.color = Color.white;
            Refresh(PanelIndex.Wingman);
        }
        else
        {
            text.color = new Color(1, 1, 1, 0.3f);
            TweenFontSize(text, 42);
        }
    }
}
