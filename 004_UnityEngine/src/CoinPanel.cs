/*
 * Shows a shop panel with two modes, chosen by UIManager.Instance.moneyType: gold packs bought
 * with diamonds through a server request, and diamond packs bought with real money through Unity
 * IAP. Create splits the shop configs into two lists and pools enough item views for the longer
 * list. Show fills those views through ShowMoneyType. In diamond mode, LockGem waits for the store
 * to initialise, and then OnPurchaseEvent refills the views with localized prices. A store
 * purchase first asks the server for an order, then runs the IAP purchase, keeps the receipt in
 * PlayerPrefData and sends it back for validation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using Protocols;
using UnityEngineExt;
using IAPButtonStoreManager = UnityEngine.Purchasing.IAPButton.IAPButtonStoreManager;


public class CoinPanel : UIControllerBase
{
    Text GoldNum;
    Text DiamondPrice;
    Text Content;
    Transform ChildList;
    Button Btn_Restore;
    Transform PricePanel;
    Transform Discount;
    /// <summary>
    /// ShopList holds Type 0 configs (diamond packs sold by the store) and TemShopList holds Type 1
    /// configs (gold sold for diamonds). Both keep the order from ConfigManager.GetShopIds, and the
    /// first entry of each list is the price baseline for discounts.
    /// </summary>
    List<ShopConfig> ShopList = new List<ShopConfig>();
    List<ShopConfig> TemShopList = new List<ShopConfig>();
    /// <summary>
    /// Pooled item views shared by both modes. Entries past the active list's count are hidden, not
    /// destroyed.
    /// </summary>
    List<GameObject> Items = new List<GameObject>();
    int m_money;
    /// <summary>
    /// Handle of the 15-second WaitIAPInit timeout. OnPurchaseEvent stops it once the store reports
    /// an init result, and Hide stops it too.
    /// </summary>
    Coroutine m_waitIapInit;
    /// <summary>
    /// This is static, so it spans all panel instances: the first diamond-mode show skips
    /// InitAgain, and every later one calls it.
    /// </summary>
    static bool bl = true;
    public override void Create()
    {
        base.Create();
        // Must run before the pool is sized below, because the pool count comes from these lists.
        FormatShopList();
        ChildList = transform.Find("ChildList");
        GoldNum = transform.Find("Gold Group/Num").GetComponent<Text>();
        DiamondPrice = transform.Find("Diamond Group/Num").GetComponent<Text>();
        Content = transform.Find("Content").GetComponent<Text>();
        Btn_Restore = transform.Find("Button_Restore").GetComponent<Button>();
        PricePanel = transform.Find("Price");
        Discount = transform.Find("PriceDown");
        // Btn_Restore only closes this panel and plays a click sound.
        Btn_Restore.onClick.AddListener(()=> {
            UIManager.CloseUI(panelInfo);
            GameMain.PlaySound(GlobalVar.AudioId.Inside);
        });
        GameObject item = AssetManager.Load<GameObject>(ResourcePath.UIItemPath+"BuyCoinPanel.prefab");
        // The pool size is the larger list's count; for example, 6 diamond packs and 4 gold packs
        // give 6.
        int count = ShopList.Count;
        if (ShopList.Count <= TemShopList.Count)
        {
            count = TemShopList.Count;
        }
        // Only the shortfall beyond the children ChildList already has is instantiated.
        int num = ChildList.childCount;
        for (int i = num; i < count; i++)
        {
            var go = Instantiate(item);
            go.transform.SetParent(ChildList, false);
            Items.Add(go);
        }
    }

    /// <summary>
    /// Sends a ReqBuyItem for server-side purchases (gold for diamonds, or diamonds on the Windows
    /// player) and reacts to the AckBuyItem. Error codes other than the three handled here give no
    /// feedback.
    /// </summary>
    void BuyItem(string itemID, int count, long ShopType, int ShopPrice, int diamond, int currency, ItemPackage item_package)
    {
        ReqBuyItem xData = new ReqBuyItem()
        {
            shop_id = itemID,
            type = (ItemType)ShopType,
            gold_price = ShopPrice,
            diamond_price = diamond,
            currency_price = currency,
            num = count,
            item_package = item_package,
        };
        Singleton<PlayerManager>.Instance.RequestAndReceiveMessage(xData, delegate (AckBuyItem ack)
        {
            switch (ack.error_code)
            {
                case ItemError.LackOfDiamond:
                    UIManager.ShowPopup(PopupType.HintPopup, StringManager.GetString("ui_purchase_result_fail"), null, null);
                    break;
                case ItemError.InvalidID:
                    UnityEngine.Debug.Log("没有找到对应商品");
                    break;
                case ItemError.Success:
                    {
                        UIManager.ShowPopup(PopupType.HintPopup, StringManager.GetString("ui_purchase_result_success"), null, null);
                        ShopConfig shopConfig = ConfigManager.GetShopConfig(itemID);
                        if (xData.type == ItemType.Diamond)
                        {
                            // For diamond packs, the analytics amount is the part of ItemID after
                            // its first underscore, parsed as a double.
                            string t = shopConfig.ItemID.Substring(shopConfig.ItemID.IndexOf('_') + 1);
                            GameAnalytics.Pay(currency, double.Parse(t));
                        }
                        else if (xData.type == ItemType.Gold)
                        {
                            GameMain.PlaySound(GlobalVar.AudioId.Coin);

                            // Gold purchases report their diamond price to analytics.
                            GameAnalytics.Buy(shopConfig.ItemID, count, diamond);
                        }
                        break;
                    }
            }
        }, 5);
    }

    public override void Show()
    {
        base.Show();
        // Refreshes the gold and diamond counters whenever player info changes, such as after a
        // purchase; Hide removes this listener.
        Singleton<PlayerManager>.Instance.onPlayerInfoChanged.AddListener(UpdateUnLockState);
        UpdateMoney();
        LockGem();
        // In diamond mode this only fills config prices and hides the items; they become visible
        // once OnPurchaseEvent receives InitializeSuccess.
        ShowMoneyType(UIManager.Instance.moneyType);
    }

    /// <summary>
    /// Runs in diamond mode only. It subscribes to store events, starts the init timeout and shows
    /// a manual lock panel, which OnPurchaseEvent, WaitIAPInit or a purchase callback later closes.
    /// </summary>
    void LockGem()
    {
        if (UIManager.Instance.moneyType != MoneyType.Diamond)
        {
            return;
        }
        if (bl)
        {
            bl = !bl;
        }
        else
        {
            IAPButtonStoreManager.Instance.InitAgain();
        }
        IAPButtonStoreManager.Instance.onPurchaseEvent.AddListener(OnPurchaseEvent);
        m_waitIapInit = StartCoroutine(WaitIAPInit());
        UIManager.ShowUI(UIInfo.UILockPanelManual, false);
    }

    public override void Hide()
    {
        base.Hide();
        Singleton<PlayerManager>.Instance.onPlayerInfoChanged.RemoveListener(UpdateUnLockState);
        // Mirrors LockGem, which subscribes only in diamond mode.
        if (UIManager.Instance.moneyType == MoneyType.Diamond)
        {
            IAPButtonStoreManager.Instance.onPurchaseEvent.RemoveListener(OnPurchaseEvent);
        }
        if (m_waitIapInit != null)
        {
            StopCoroutine(m_waitIapInit);
        }
    }

    void OnPurchaseEvent(IAPButtonStoreManager.PurchaseEvent purchaseEvent, string item)
    {
        // The purchase failure popup appears only when the event carries a non-empty item.
        if (purchaseEvent == IAPButtonStoreManager.PurchaseEvent.PurchaseFailed && item != string.Empty)
        {
            UIManager.ShowPopup(PopupType.InformPopup, StringManager.GetString("ui_purchase_failed"), delegate
            {
                UIManager.CloseUI(UIInfo.ErrorPopup);
            }, null);
        }
        // Either init result ends the wait: the timeout is stopped, and any receipt left from an
        // unconfirmed purchase is sent again for validation.
        if (purchaseEvent == IAPButtonStoreManager.PurchaseEvent.InitializeSuccess || purchaseEvent == IAPButtonStoreManager.PurchaseEvent.InitializeFailed)
        {
            StopCoroutine(m_waitIapInit);
            if (PlayerPrefData.LastReceipt != string.Empty)
            {
                ValidateReceipt(PlayerPrefData.LastReceipt, true);
            }
            if (purchaseEvent == IAPButtonStoreManager.PurchaseEvent.InitializeSuccess)
            {
                string str = string.Empty;
                Sprite icon = new Sprite();
                float num = 0f;
                Sprite sprite = new Sprite();
                float price = 0f;
                float rate = 0f;
                float discount = 0f;
                // Pairs the i-th ShopList entry with the i-th store product, so the store's
                // product order must match the config order.
                for (int i = 0; i < Items.Count; i++)
                {
                    if (i < ShopList.Count)
                    {
                        ShopConfig iapInfo = ShopList[i];
                        Items[i].SetActive(true);
                        icon = AtlasManager.LoadSprite(iapInfo.Icon);
                        string[] money = Utility.GetMoney(iapInfo.Price);
                        string itemID = iapInfo.ItemID;
                        // The pack size is the integer after the "$" in ItemID; for example,
                        // "...$500" gives 500.
                        num = (float)int.Parse(itemID.Substring(itemID.IndexOf("$") + 1, itemID.Length - (itemID.IndexOf("$") + 1)));
                        price = (float)IAPButtonStoreManager.Instance.StoreController.products.all[i].metadata.localizedPrice;
                        if (i != 0)
                        {
                            // The discount is relative to the first pack's price per unit. If the
                            // first pack is 5 for 10, rate is 0.5; a second pack at 15 for 40
                            // gives 15/40/0.5 = 0.75, so 7.5. The English branch turns that into
                            // -(int)(250/10) = -25.
                            discount = (int)(price / num / rate * 100f) / 10f;
                            if (PlayerPrefData.Language == "English")
                            {
                                discount = -(int)((int)((10f - discount) * 100f) / 10f);
                            }
                            str = string.Format(StringManager.GetString("ui_purchase_content"), discount);
                        }
                        else
                        {
                            rate = price / num;
                            str = StringManager.GetString("ui_purchase_content3");
                        }
                        // The IAPButton is added once per pooled view and reused on later
                        // refreshes, so its purchase listeners are not duplicated.
                        IAPButton iapButton = Items[i].GetComponent<IAPButton>();
                        if (iapButton == null)
                        {
                            iapButton = Items[i].AddComponent<IAPButton>();
                            iapButton.productId = iapInfo.ItemID;
                            iapButton.onPurchaseComplete = new IAPButton.OnPurchaseCompletedEvent();
                            iapButton.onPurchaseComplete.AddListener(PaySuccess);
                            iapButton.onPurchaseFailed = new IAPButton.OnPurchaseFailedEvent();
                            iapButton.onPurchaseFailed.AddListener(PayFail);
                        }
                        AddShopItem(Items[i], str, icon, num, null, price, iapInfo, i, IAPButtonStoreManager.Instance.StoreController.products.all[i].metadata.localizedPriceString);
                    }
                    else
                    {
                        Items[i].SetActive(false);
                    }
                }
            }
            // For init events, a non-empty item supplies the suffix of the localized failure text
            // key.
            if (item != string.Empty)
            {
                UIManager.ShowPopup(PopupType.InformPopup, StringManager.GetString("ui_iap_init_fail_" + item), delegate
                {
                    UIManager.CloseUI(UIInfo.ErrorPopup);
                }, null);
            }
        }
        // Runs for every event, including purchase events, so the lock panel is closed whenever
        // the store reports anything.
        UIManager.CloseUI(UIInfo.UILockPanelManual);
    }

    void FormatShopList()
    {
        // Configs whose Type is neither 0 nor 1 are dropped.
        string[] shopids = ConfigManager.GetShopIds();
        foreach (var item2 in shopids)
        {
            ShopConfig iap = ConfigManager.GetShopConfig(item2);
            if (iap.Type == 1)
            {
                TemShopList.Add(iap);
                continue;
            }
            if (iap.Type == 0)
            {
                ShopList.Add(iap);
            }
        }
    }

    void UpdateUnLockState()
    {
        UpdateMoney();
    }

    void UpdateMoney()
    {
        string diamond = string.Empty;
        string gold = string.Empty;
        // Counts of 100 or more use N0 grouping, so 12345 shows as "12,345" in a culture with
        // comma separators.
        if (Singleton<PlayerManager>.Instance.PlayerData.diamond >= 100)
        {
            diamond = string.Format("{0:N0}", Singleton<PlayerManager>.Instance.PlayerData.diamond);
        }
        else
        {
            diamond = Singleton<PlayerManager>.Instance.PlayerData.diamond.ToString();
        }
        if (Singleton<PlayerManager>.Instance.PlayerData.gold >= 100)
        {
            gold = string.Format("{0:N0}", Singleton<PlayerManager>.Instance.PlayerData.gold);
        }
        else
        {
            gold = Singleton<PlayerManager>.Instance.PlayerData.gold.ToString();
        }
        DiamondPrice.text = diamond;
        GoldNum.text = gold;
    }

    /// <summary>
    /// Fills the pooled views from config data for the given mode. GetMoney's result is indexed as
    /// gold, diamond and currency, the same order BuyItem receives them in.
    /// </summary>
    void ShowMoneyType(MoneyType type)
    {
        string str = string.Empty;
        Sprite icon = new Sprite();
        float num = 0f;
        Sprite sprite = new Sprite();
        float price = 0f;
        float rate = 0f;
        float discount = 0f;
        if (type == MoneyType.Gold)
        {
            Content.text = StringManager.GetString("ui_purchase_tips");
            for (int i = 0; i < Items.Count; i++)
            {
                if (i < TemShopList.Count)
                {
                    Items[i].SetActive(true);
                    ShopConfig iapInfo = TemShopList[i];
                    icon = AtlasManager.LoadSprite(iapInfo.Icon);
                    string[] money = Utility.GetMoney(iapInfo.Price);
                    string itemID = iapInfo.ItemID;
                    num = (float)int.Parse(itemID.Substring(itemID.IndexOf("$") + 1, itemID.Length - (itemID.IndexOf("$") + 1)));
                    sprite = AtlasManager.LoadSprite(ResourcePath.CommonIco(CommonIcoID.Diamond));
                    // Gold packs are priced in diamonds, taken from the second GetMoney value.
                    price = (float)int.Parse(money[1]);
                    if (i != 0)
                    {
                        discount = (int)(price / num / rate * 100f) / 10f;
                    }
                    else
                    {
                        rate = price / num;
                    }
                    AddShopItem(Items[i], str, icon, num, sprite, price, iapInfo, i, string.Empty);
                }
                else
                {
                    Items[i].SetActive(false);
                }
            }
        }
        else if (type == MoneyType.Diamond)
        {
            Content.text = StringManager.GetString("ui_purchase_tips2");
            for (int j = 0; j < Items.Count; j++)
            {
                if (j < ShopList.Count)
                {
                    ShopConfig iapInfo2 = ShopList[j];
                    Items[j].SetActive(true);
                    icon = AtlasManager.LoadSprite(iapInfo2.Icon);
                    string[] money2 = Utility.GetMoney(iapInfo2.Price);
                    string itemID2 = iapInfo2.ItemID;
                    num = (float)int.Parse(itemID2.Substring(itemID2.IndexOf("$") + 1, itemID2.Length - (itemID2.IndexOf("$") + 1)));
                    // A placeholder price from the config (the third GetMoney value);
                    // OnPurchaseEvent replaces it with the store's localized price.
                    price = (float)int.Parse(money2[2]);
                    if (j != 0)
                    {
                        discount = (int)(price / num / rate * 100f) / 10f;
                        if (PlayerPrefData.Language == "English")
                        {
                            discount = -(int)((int)((10f - discount) * 100f) / 10f);
                        }
                        str = string.Format(StringManager.GetString("ui_purchase_content"), discount);
                    }
                    else
                    {
                        rate = price / num;
                        str = StringManager.GetString("ui_purchase_content3");
                    }
                    AddShopItem(Items[j], str, icon, num, null, price, iapInfo2, j, string.Empty);
                    // Diamond items stay hidden until the store finishes initialising and
                    // OnPurchaseEvent activates them.
                    Items[j].gameObject.SetActive(false);
                }
                else
                {
                    Items[j].SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// If the store controller still does not exist 15 seconds after LockGem, this closes the whole
    /// panel with a timeout message.
    /// </summary>
    private IEnumerator WaitIAPInit()
    {
        yield return new WaitForSeconds(15f);
        if (IAPButtonStoreManager.Instance.StoreController == null)
        {
            UIManager.CloseUI(UIInfo.UILockPanelManual);
            UIManager.ShowPopup(PopupType.InformPopup, StringManager.GetString("ui_iap_init_timeout"), delegate
            {
                UIManager.CloseUI(UIInfo.ErrorPopup);
            }, null);
            UIManager.CloseUI(UIInfo.CoinPanel);
        }
    }

    /// <summary>
    /// IAPButton completion callback. The receipt is saved before validation so that, if the server
    /// answer never arrives, the next store init in OnPurchaseEvent resends it.
    /// </summary>
    void PaySuccess(Product product)
    {
        UIManager.CloseUI(UIInfo.UILockPanelManual);
        PlayerPrefData.LastReceipt = product.receipt;
        ValidateReceipt(product.receipt, true);
        UnityEngine.Debug.Log("购买成功------>" + product.definition.id);
        ShopConfig shopConfig = null;
        string[] shopIds = ConfigManager.GetShopIds();
        // Looks up the config whose ID equals the store product ID; with no match, analytics is
        // skipped.
        for (int j = 0; j < shopIds.Length; j++)
        {
            string id = shopIds[j];
            if (id == product.definition.id)
            {
                shopConfig = ConfigManager.GetShopConfig(id);
            }
        }
        if (shopConfig != null)
        {
            string r = shopConfig.ItemID.Substring(shopConfig.ItemID.IndexOf('_') + 1);
            GameAnalytics.Pay((int)product.metadata.localizedPrice, double.Parse(r));
        }
    }

    /// <summary>
    /// When success is false the reply is ignored entirely, so PayFail validations neither show
    /// popups nor clear the saved receipt and order ID.
    /// </summary>
    void ValidateReceipt(string receipt, bool success)
    {
        ReqValidatingReceipt xData = new ReqValidatingReceipt();
        // Other platforms leave paymentPlatform at its default.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            xData.paymentPlatform = PaymentPlatform.Apple;
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            xData.paymentPlatform = PaymentPlatform.Google;
        }
        xData.receiptData = receipt;
        // ReceiptOrderId was stored when the server approved the order in AddShopItem.
        xData.orderFormID_client = PlayerPrefData.ReceiptOrderId;
        Singleton<PlayerManager>.Instance.RequestAndReceiveMessage(xData, delegate (AckValidatingReceipt ack)
        {
            if (!success)
            {
                return;
            }
            if (ack.transactionState == TransactionState.Success_transaction)
            {
                UIManager.ShowPopup(PopupType.HintPopup, StringManager.GetString("ui_purchase_result_success"), null, null);
            }
            else if (ack.transactionState == TransactionState.Old_transaction)
            {
                UIManager.ShowPopup(PopupType.InformPopup, StringManager.GetString("ui_purchase_receipt_repeat"), delegate
                {
                    UIManager.CloseUI(UIInfo.ErrorPopup);
                }, null);
            }
            else
            {
                UIManager.ShowPopup(PopupType.InformPopup, StringManager.GetString("ui_transaction_state_" + ack.transactionState.ToString()), delegate
                {
                    UIManager.CloseUI(UIInfo.ErrorPopup);
                }, null);
            }
            // Clearing these ends the pending-receipt state that blocks new store purchases in
            // AddShopItem.
            PlayerPrefData.LastReceipt = string.Empty;
            PlayerPrefData.ReceiptOrderId = string.Empty;
        }, 5);
    }

    void PayFail(Product product, PurchaseFailureReason reason)
    {
        UIManager.ShowPopup(PopupType.InformPopup, StringManager.GetString("ui_purchase_result_fail_message" + reason.ToString()), delegate
        {
            UIManager.CloseUI(UIInfo.ErrorPopup);
        }, null);
        UIManager.CloseUI(UIInfo.UILockPanelManual);
        UnityEngine.Debug.LogError("购买失败------>" + product.definition.id);
        // Validation is still sent, but with success false, so its reply is ignored.
        ValidateReceipt(product.receipt, false);
    }

    /// <summary>
    /// A non-null sprite marks gold mode, where the price is shown next to the diamond icon.
    /// Otherwise priceStr (the localized store price, or empty) fills PriceGroup/Price, and the
    /// name line, which holds the discount text, is hidden for the first pack only.
    /// </summary>
    void AddShopItem(GameObject go, string name, Sprite icon, float num, Sprite sprite, float price, ShopConfig iapInfo, int temIndex, string priceStr = "")
    {
        string str = string.Empty;
        Transform nameTrans = go.transform.Find("Name");
        nameTrans.GetComponent<Text>().text = name;
        go.transform.Find("Icon").GetComponent<Image>().overrideSprite = icon;
        go.transform.Find("Num").GetComponent<Text>().text = num.ToString();
        go.transform.Find("Price").GetComponent<Text>().text = price.ToString();
        Transform priceDown = go.transform.Find("PriceDown/Num");
        // Discount and PricePanel belong to the panel, not the item, so the last item filled
        // decides their visibility.
        if (iapInfo.Type == 1L)
        {
            Discount.gameObject.SetActive(false);
            PricePanel.gameObject.SetActive(true);
        }
        else if (iapInfo.Type == 0L)
        {
            Discount.gameObject.SetActive(true);
            PricePanel.gameObject.SetActive(false);
        }
        if (sprite != null)
        {
            go.transform.Find("Price").gameObject.SetActive(true);
            go.transform.Find("PriceGroup/Price").GetComponent<Text>().text = string.Empty;
            go.transform.Find("Sprite").gameObject.SetActive(true);
            go.transform.Find("Sprite").GetComponent<Image>().overrideSprite = sprite;
            priceDown.gameObject.SetActive(false);
            nameTrans.gameObject.SetActive(false);
        }
        else
        {
            go.transform.Find("Price").gameObject.SetActive(false);
            go.transform.Find("PriceGroup/Price").GetComponent<Text>().text = priceStr;
            go.transform.Find("Sprite").gameObject.SetActive(false);
            priceDown.gameObject.SetActive(false);
            if (temIndex == 0)
            {
                nameTrans.gameObject.SetActive(false);
            }
            else
            {
                nameTrans.gameObject.SetActive(true);
            }
        }
        // Listeners are cleared first because the same view is refilled on each mode switch and
        // store init.
        go.GetComponent<Button>().onClick.RemoveAllListeners();
        go.GetComponent<Button>().onClick.AddListener(delegate
        {
            GameMain.PlaySound(GlobalVar.AudioId.Inside);
            Action onConfirm = null;
            string[] money = Utility.GetMoney(iapInfo.Price);
            if (iapInfo.Type == 1L)
            {
                // With too few diamonds, the confirm action switches to diamond mode; for
                // AccountType 2 it first offers account binding through UserInfoPanel.
                if (Singleton<PlayerManager>.Instance.PlayerData.diamond < price)
                {
                    UIManager.Instance.moneyType = MoneyType.Diamond;
                    str = StringManager.GetString("ui_purchase_diamond_not_enough");
                    onConfirm = delegate
                    {
                        if (PlayerPrefData.AccountType == 2)
                        {
                            UIManager.ShowPopup(PopupType.ChoosePopup, StringManager.GetString("ui_account_bind_tips"), delegate
                            {
                                UIManager.CloseUI(UIInfo.CoinPanel);
                                UIManager.ShowUI(UIInfo.UserInfoPanel, true);
                                UserInfoPanel userInfoPanel = UIManager.Instance.m_currentController.GetComponent<UserInfoPanel>();
                                userInfoPanel.SetUserInfoPanel(Singleton<PlayerManager>.Instance.PlayerInfo, Singleton<PlayerManager>.Instance.ScoreDataList);
                                userInfoPanel.TipAccount();
                            }, delegate
                            {
                                UIManager.Instance.moneyType = MoneyType.Diamond;
                                UIManager.ShowUI(UIInfo.CoinPanel, false);
                            });
                        }
                        else
                        {
                            // Reuses this panel instance instead of reopening it.
                            LockGem();
                            ShowMoneyType(MoneyType.Diamond);
                        }
                    };
                }
                else
                {
                    str = string.Format(StringManager.GetString("ui_purchase_confirm"), price, Utility.ColorText(Palette.Yellow_Common, num + StringManager.GetString("ui_gold")));
                    onConfirm = delegate
                    {
                        BuyItem(iapInfo.ID, 1, iapInfo.Type, int.Parse(money[0]), int.Parse(money[1]), int.Parse(money[2]), ItemPackage.Single);
                    };
                }
            }
            else if (iapInfo.Type == 0L)
            {
                // The Windows player buys diamonds through the server request instead of the
                // store.
                if (Application.platform == RuntimePlatform.WindowsPlayer)
                {
                    str = string.Format(StringManager.GetString("ui_purchase_confirm2"), price, Utility.ColorText(Palette.Yellow_Common, num + StringManager.GetString("ui_diamond")));
                    onConfirm = delegate
                    {
                        BuyItem(iapInfo.ID, 1, iapInfo.Type, int.Parse(money[0]), int.Parse(money[1]), int.Parse(money[2]), ItemPackage.Single);
                    };
                }
                else if (PlayerPrefData.LastReceipt != string.Empty)
                {
                    // Blocks a new store purchase while a receipt from an earlier one still awaits
                    // validation.
                    UIManager.ShowPopup(PopupType.InformPopup, StringManager.GetString("ui_purchase_receipt_pending"), delegate
                    {
                        UIManager.CloseUI(UIInfo.ErrorPopup);
                    }, null);
                    return;
                }
                else
                {
                    // The lock panel stays up through the order request and the store purchase;
                    // PaySuccess, PayFail or a rejected order closes it.
                    UIManager.ShowUI(UIInfo.UILockPanelManual, true);
                    ReqOrderForm orderForm = new ReqOrderForm();
                    orderForm.itemID = IAPButtonStoreManager.Instance.GetStoreID(go.GetComponent<IAPButton>().productId);
                    UnityEngine.Debug.LogError("OrderForm itemID------>" + orderForm.itemID);
                    // The order is created on the server first. The store purchase starts only
                    // when the server answers New_transaction.
                    orderForm.shopID = iapInfo.ID;
                    Singleton<PlayerManager>.Instance.RequestAndReceiveMessage(orderForm, delegate (AckOrderForm ack)
                    {
                        if (ack.transactionState == TransactionState.New_transaction)
                        {
                            go.GetComponent<IAPButton>().PurchaseProduct();
                            // ReceiptOrderId ties the receipt that ValidateReceipt sends to this
                            // server order.
                            PlayerPrefData.ReceiptOrderId = ack.orderFormID_client;
                        }
                        else
                        {
                            UIManager.CloseUI(UIInfo.UILockPanelManual);
                            UIManager.ShowPopup(PopupType.InformPopup, StringManager.GetString("ui_transaction_state_" + ack.transactionState.ToString()), delegate
                            {
                                UIManager.CloseUI(UIInfo.ErrorPopup);
                            }, null);
                        }
                    }, 5);
                }
            }
            // Store purchases set no onConfirm, so no confirmation popup follows them.
            if (onConfirm != null)
            {
                UIManager.ShowPopup(PopupType.ChoosePopup, str, delegate
                {
                    onConfirm();
                }, null);
            }
        });
    }
}
