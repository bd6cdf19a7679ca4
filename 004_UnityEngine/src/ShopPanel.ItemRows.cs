/*
 * Sets up the rows of a shop panel, where each row GameObject is paired by index with a ShopConfig
 * and shown through named children: a sell button, a discount image, a duration text, price label,
 * currency image and buy button. Refresh records the panel index, hides the emoji pack popup and
 * branches: the default index binds every aircraft row with AddItemClick and then sets its state
 * with UpdateShopItemStatus, DIY sets each emoji row's owned state and binds it, and Wingman hands
 * off to ShowWingmen. Aircraft state comes from GetTimeStr, which reads the parallel lists
 * ownedAircraftIds and ownedAircraftSecondsLeft, so those two must stay in step.
 */
using Protocols;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngineExt;

public partial class ShopPanel : UIControllerBase
{
    void UpdateShopItemStatus()
    {
        // Only aircraft rows belong to the default index. Refresh stores panelIndex before calling
        // this, so the call from its default branch gets past this guard.
        if (panelIndex != default(PanelIndex))
        {
            return;
        }
        // aircraftShopConfigs and aircraftShopItems are indexed in step, so they must have the same length and
        // order.
        for (int i = 0; i < aircraftShopConfigs.Count; i++)
        {
            // The row state is chosen by comparing GetTimeStr's localized result, so a translated
            // BUY text equal to the SOLD_OUT text would send every row down this branch. SOLD_OUT
            // means the aircraft is owned for good: the sell button is hidden and the duration
            // text shows sold out.
            if (GetTimeStr(aircraftShopConfigs[i]) == StringManager.GetString(StringManager.SOLD_OUT))
            {
                aircraftShopItems[i].transform.Find(StringManager.SELL_BTN).gameObject.SetActive(false);
                aircraftShopItems[i].transform.Find(StringManager.DISCOUNT_INFORMATION).GetComponent<Image>().enabled = true;
                aircraftShopItems[i].transform.Find(StringManager.DURATION_INFORMATION).GetComponent<Text>().enabled = true;
                aircraftShopItems[i].transform.Find(StringManager.DURATION_INFORMATION).GetComponent<Text>().text = GetTimeStr(aircraftShopConfigs[i]);
                continue;
            }
            // BUY covers both not owned and owned with no time left, and in either case the row
            // offers the sell button again and hides the discount and duration parts.
            if (GetTimeStr(aircraftShopConfigs[i]) == StringManager.GetString(StringManager.BUY))
            {
                aircraftShopItems[i].transform.Find(StringManager.SELL_BTN).gameObject.SetActive(true);
                aircraftShopItems[i].transform.Find(StringManager.DISCOUNT_INFORMATION).GetComponent<Image>().enabled = false;
                aircraftShopItems[i].transform.Find(StringManager.DURATION_INFORMATION).GetComponent<Text>().enabled = false;
                continue;
            }
            // Any other result is the remaining time text of a timed aircraft that is still owned,
            // so the row shows it in place of the sell button.
            aircraftShopItems[i].transform.Find(StringManager.SELL_BTN).gameObject.SetActive(false);
            aircraftShopItems[i].transform.Find(StringManager.DISCOUNT_INFORMATION).GetComponent<Image>().enabled = true;
            aircraftShopItems[i].transform.Find(StringManager.DURATION_INFORMATION).GetComponent<Text>().enabled = true;
            aircraftShopItems[i].transform.Find(StringManager.DURATION_INFORMATION).GetComponent<Text>().text = GetTimeStr(aircraftShopConfigs[i]);
        }
    }

    /// <summary>
    /// Returns one of three texts for an aircraft: BUY if its ID is absent from ownedAircraftIds,
    /// SOLD_OUT if its seconds equal GlobalData.perpetual, the remaining time if its seconds are
    /// above zero, and BUY otherwise. The perpetual check comes first, so a positive perpetual
    /// value still reads as sold out.
    /// </summary>
    string GetTimeStr(ShopConfig shopConfig)
    {
        string str = string.Empty;
        // -1 marks an ID that was not found. The search stops at the first match, so for a
        // duplicated ID only the seconds of its first entry count.
        int indexAsInteger = -1;
        for (int i = 0; i < ownedAircraftIds.Count; i++)
        {
            if (ownedAircraftIds[i] == shopConfig.ItemID)
            {
                indexAsInteger = i;
                break;
            }
        }
        if (indexAsInteger == -1)
        {
            str = StringManager.GetString(StringManager.BUY);
        }
        else
        {
            if (GlobalData.perpetual == ownedAircraftSecondsLeft[indexAsInteger])
            {
                str = StringManager.GetString(StringManager.SOLD_OUT);
            }
            else
            {
                if (ownedAircraftSecondsLeft[indexAsInteger] > 0f)
                {
                    // The cast to long drops the fraction: 90.7 seconds left is passed to
                    // Utility.GetTimeStr as 90.
                    str = string.Format(StringManager.GetString(StringManager.REMAINING_TIME), Utility.GetTimeStr((long)ownedAircraftSecondsLeft[indexAsInteger]));
                }
                else
                {
                    str = StringManager.GetString(StringManager.BUY);
                }
            }
        }
        return str;
    }

    void AddCounponItemStatus()
    {
        // RefreshOwnedItems runs before the loop because the loop reads ownedEmojiPackIds.
        RefreshOwnedItems();
        for (int i = 0; i < emojiShopConfigs.Count; i++)
        {
            // Owned emoji packs have no time limit, so an owned pack is always shown as sold out.
            // Unlike Refresh, this pass does not rebind the buy buttons.
            if (ownedEmojiPackIds.Contains(emojiShopConfigs[i].ItemID))
            {
                emojiShopItems[i].transform.Find(StringManager.DISCOUNT_INFORMATION).GetComponent<Image>().enabled = true;
                emojiShopItems[i].transform.Find(StringManager.SELL_BTN).gameObject.SetActive(false);
                emojiShopItems[i].transform.Find(StringManager.DURATION_INFORMATION).GetComponent<Text>().text = StringManager.GetString(StringManager.SOLD_OUT);
                emojiShopItems[i].transform.Find(StringManager.DURATION_INFORMATION).GetComponent<Text>().enabled = true;
            }
            else
            {
                emojiShopItems[i].transform.Find(StringManager.SELL_BTN).gameObject.SetActive(true);
                emojiShopItems[i].transform.Find(StringManager.DISCOUNT_INFORMATION).GetComponent<Image>().enabled = false;
                emojiShopItems[i].transform.Find(StringManager.DURATION_INFORMATION).GetComponent<Text>().enabled = false;
            }
        }
    }

    void Refresh(PanelIndex lastIndex)
    {
        // panelIndex is set first because UpdateShopItemStatus and the DIY branch read it.
        panelIndex = lastIndex;
        emojiPackPopup.gameObject.SetActive(false);
        xEFnsY5DcNJ.alpha = 0;
        if (lastIndex == default(PanelIndex))
        {
            // Each aircraft row is rebound before its status is set. Rebinding on every Refresh is
            // harmless because AddItemClick clears the old listeners first.
            for (int i = 0; i < aircraftShopConfigs.Count; i++)
            {
                AddItemClick(aircraftShopConfigs[i], aircraftShopItems[i], ItemType.Vehicle);
            }
            UpdateShopItemStatus();
            return;
        }
        if (lastIndex == PanelIndex.DIY)
        {
            if (panelIndex != PanelIndex.DIY)
            {
                return;
            }
            // emojiShopConfigs and emojiShopItems are paired by index. An item whose ID is in ownedEmojiPackIds
            // is shown as sold out.
            for (int i = 0; i < emojiShopConfigs.Count; i++)
            {
                if (ownedEmojiPackIds.Contains(emojiShopConfigs[i].ItemID))
                {
                    emojiShopItems[i].transform.Find(StringManager.DISCOUNT_INFORMATION).GetComponent<Image>().enabled = true;
                    emojiShopItems[i].transform.Find(StringManager.DURATION_INFORMATION).GetComponent<Text>().enabled = true;
                    emojiShopItems[i].transform.Find(StringManager.DURATION_INFORMATION).GetComponent<Text>().text = StringManager.GetString(StringManager.SOLD_OUT);
                    emojiShopItems[i].transform.Find(StringManager.SELL_BTN).gameObject.SetActive(false);
                }
                else
                {
                    emojiShopItems[i].transform.Find(StringManager.DISCOUNT_INFORMATION).GetComponent<Image>().enabled = false;
                    emojiShopItems[i].transform.Find(StringManager.DURATION_INFORMATION).GetComponent<Text>().enabled = false;
                    emojiShopItems[i].transform.Find(StringManager.SELL_BTN).gameObject.SetActive(true);
                }
                AddItemClick(emojiShopConfigs[i], emojiShopItems[i], ItemType.Emoji);
            }
        }
        if (lastIndex == PanelIndex.Wingman)
        {
            ShowWingmen();
        }
    }

    /// <summary>
    /// Fills one row from its config and binds its buy button. Only Vehicle rows get the wingman
    /// badge work, while every type gets the name, price, icon and listener.
    /// </summary>
    void AddItemClick(ShopConfig shopConfig, GameObject shopItem, ItemType type)
    {
        Sprite icon;
        AircraftConfig aircraftConfig;
        Image avatarImage;
        WingmanConfig wingmanConfig;
        Sprite sigh;
        string[] money;
        if (type == ItemType.Vehicle)
        {
            shopItem.transform.Find(StringManager.AVATAR).gameObject.SetActive(true);
            aircraftConfig = ConfigManager.GetAircraftConfig(shopConfig.ItemID);
            shopItem.transform.Find(StringManager.AVATAR).gameObject.SetActive(false);
            // The wingman badge shows only when the aircraft config names a wingman, using that
            // wingman's Sign sprite. Otherwise it is hidden, so a reused row does not keep an
            // older badge.
            avatarImage = shopItem.transform.Find(StringManager.WINGMANAVATAR).GetComponent<Image>();
            if (!string.IsNullOrEmpty(aircraftConfig.WingmanID))
            {
                wingmanConfig = ConfigManager.GetWingmanConfig(aircraftConfig.WingmanID);
                sigh = AtlasManager.LoadSprite(wingmanConfig.Sign);
                avatarImage.overrideSprite = sigh;
                avatarImage.gameObject.SetActive(true);
            }
            else
            {
                avatarImage.gameObject.SetActive(false);
            }
        }
        shopItem.transform.Find(StringManager.ITEMNAME).GetComponent<Text>().text = shopConfig.Name;
        // The first character of Price picks the currency: 'D' shows money[1] with blueIcon, and
        // 'G' shows money[0] with goldIcon. Any other prefix leaves the label and currency image
        // as they were. Price must not be empty, because its first character is read.
        money = Utility.GetMoney(shopConfig.Price);
        if (shopConfig.Price[0] == 'D')
        {
            shopItem.transform.Find(StringManager.LABLE).GetComponent<Text>().text = money[1];
            shopItem.transform.Find(StringManager.CURRENCY_IMG).GetComponent<Image>().overrideSprite = blueIcon;
        }
        else
        {
            if (shopConfig.Price[0] == 'G')
            {
                shopItem.transform.Find(StringManager.LABLE).GetComponent<Text>().text = money[0];
                shopItem.transform.Find(StringManager.CURRENCY_IMG).GetComponent<Image>().overrideSprite = goldIcon;
            }
        }
        icon = UnityEngineExt.AtlasManager.LoadSprite(shopConfig.Icon);
        shopItem.transform.Find(StringManager.BUY_BTN).GetComponent<Image>().overrideSprite = icon;
        // The old listeners are cleared so that, after several Refresh calls, one click still
        // calls OnClickBuyBtn only once.
        shopItem.transform.Find(StringManager.BUY_BTN).GetComponent<Button>().onClick.RemoveAllListeners();
        // Vehicle, Emoji and AventurePass all bind the same handler around this row's shopConfig,
        // and any other type is left with no listener.
        if (type == ItemType.Vehicle)
        {
            shopItem.transform.Find(StringManager.BUY_BTN).GetComponent<Button>().onClick.AddListener(
                delegate ()
                {
                    OnClickBuyBtn(shopConfig);
                });
            return;
        }
        if (type == ItemType.Emoji)
        {
            shopItem.transform.Find(StringManager.BUY_BTN).GetComponent<Button>().onClick.AddListener(
                delegate ()
                {
                    OnClickBuyBtn(shopConfig);
                });
            return;
        }
        if (type == ItemType.AventurePass)
        {
            shopItem.transform.Find(StringManager.BUY_BTN).GetComponent<Button>().onClick.AddListener(
                delegate ()
                {
                    OnClickBuyBtn(shopConfig);
                });
        }
    }

    void OnReceiveItemPriceResponse(NtfWingmanList cfg)
    {
    }
}
