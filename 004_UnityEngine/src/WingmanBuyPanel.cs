/*
 * Shows a shop offer for a wingman and sends its purchase request. Awake caches child widgets by
 * hierarchy path and preloads the gold and diamond icons, so it must run before GetData. GetData
 * fills the panel from a ShopConfig and its wingman config, then rewires the buy button to hide
 * the panel and call BuyWing, which sends a ReqBuyItem and reacts to the AckBuyItem. The buy
 * button and limitLock are kept in opposite states, and limitLock marks a wingman the player
 * already owns.
 */
using System.ComponentModel.Design;
using System;
using DG.Tweening;
using Google.Protobuf.Collections;
using Google.Protobuf;
using Protocols;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class WingmanBuyPanel : MonoBehaviour
{
    private Button btn_close;
    private Text txt_cnt;
    private Transform btns;
    private Text des;
    private Button buy_btn;
    private Transform limitLock;
    private Text buy_text;
    private Image imgDiamond;
    private Image img_sign;
    private Sprite goldCluster;
    private Sprite diamondCluster;
    private ShopConfig shop_config;
    private AircraftPreview _preview;

    void Awake ()
    {
        // These paths must match the prefab hierarchy, because Find returns null for a missing
        // child and the GetComponent call on it then throws.
        btn_close = transform.Find ("btn_close").GetComponent<Button> ();
        btn_close.onClick.RemoveAllListeners ();
        btn_close.onClick.AddListener (() => {
                                       this.gameObject.SetActive (false);
                                       });

        btns = transform.Find ("btns");
        buy_btn = btns.Find ("buy_btn").GetComponent<Button> ();
        buy_text = buy_btn.transform.Find ("Text").GetComponent<Text> ();
        limitLock = btns.Find ("limitLock");
        txt_cnt = transform.Find ("tip/level").GetComponent<Text> ();
        des = btns.Find ("msg/word").GetComponent<Text> ();
        _preview = btns.Find ("Node3d").GetComponent<AircraftPreview>();
        img_sign = btns.Find("img_top/sign").GetComponent<Image>();
        imgDiamond = buy_text.transform.Find ("diamond").GetComponent<Image> ();
        goldCluster = UnityEngineExt.AtlasManager.LoadSprite (ResourcePath.CommonIco (CommonIcoID.Gold));
        diamondCluster = UnityEngineExt.AtlasManager.LoadSprite (ResourcePath.CommonIco (CommonIcoID.Diamond));

    }

    public void GetData(ShopConfig shopConfig)
    {
        this.shop_config = shopConfig;
        _preview.Load(shopConfig.ItemID, 0, false, false);
        WingmanConfig wingmanConfig = ConfigManager.GetWingmanConfig(shopConfig.ItemID);
        txt_cnt.text = wingmanConfig.ShowName;
        des.text = wingmanConfig.Desc;
        img_sign.overrideSprite = UnityEngineExt.AtlasManager.LoadSprite(wingmanConfig.Sign);

        // The first character of the raw price string picks the currency: 'D' shows price[1] with
        // the diamond icon, and 'G' shows price[0] with the gold icon. Any other character leaves
        // the label and icon as an earlier call set them.
        string[] price = Utility.GetMoney(shopConfig.Price);
        if (shopConfig.Price[0] == 'D')
        {
            buy_text.text = price[1];
            imgDiamond.overrideSprite = diamondCluster;
        }
        else if (shopConfig.Price[0] == 'G')
        {
            buy_text.text = price[0];
            imgDiamond.overrideSprite = goldCluster;
        }

        // The panel is reset to the buyable state before the ownership check, because it is reused
        // across offers and may still show the lock from an earlier one.
        buy_btn.onClick.RemoveAllListeners();
        buy_btn.gameObject.SetActive(true);
        limitLock.gameObject.SetActive(false);
        // The handler captures this call's price array and passes its elements to BuyWing as the
        // gold, diamond and currency prices, in that order.
        buy_btn.onClick.AddListener(() => {
            this.gameObject.SetActive(false);
            BuyWing(shop_config.ID, 1, shop_config.Type, int.Parse(price[0]), int.Parse(price[1]), int.Parse(price[2]));
        });

        var wingmanDataList = PlayerManager.Instance.WingmanDataList;
        // Any owned entry whose id matches the item switches the panel to the locked state, and
        // since the loop does not stop early, duplicate entries give the same result.
        for (int i = 0; i < wingmanDataList.Count; i++)
        {
            if (wingmanDataList[i].id == shopConfig.ItemID)
            {
                buy_btn.gameObject.SetActive(false);
                limitLock.gameObject.SetActive(true);
            }
        }
    }

    private void BuyWing(string id, int num, long type, int gold_price, int diamond_price, int currency_price,
                         ItemPackage pack = default (ItemPackage))
    {
        var item = new ReqBuyItem();
        item.shop_id = id;
        item.num = num;
        // The config's long type is cast directly to the ItemType enum.
        item.type = (ItemType)type;
        item.gold_price = gold_price;
        item.currency_price = currency_price;
        item.diamond_price = diamond_price;

        PlayerManager.Instance.RequestAndReceiveMessage<ReqBuyItem, AckBuyItem> (item, (res) =>
            {
                // Only Success, LackOfGold and LackOfDiamond get a popup; any other error code closes
                // silently.
                if (res.error_code == ItemError.Success)
                {
                    UIManager.ShowPopup (PopupType.HintPopup, "购买成功!", null);
                    // On success the panel switches to the owned state, which is the same state
                    // the ownership loop in GetData would show.
                    limitLock.gameObject.SetActive(true);
                    buy_btn.gameObject.SetActive(false);
                }
                else if (res.error_code == ItemError.LackOfGold)
                {
                    UIManager.ShowPopup (PopupType.HintPopup, "巧克力不够哦!", null);
                }
                else if (res.error_code == ItemError.LackOfDiamond)
                {
                    UIManager.ShowPopup (PopupType.HintPopup, "砖石不够哦!", null);
                }
            }, 5f);
    }
}
