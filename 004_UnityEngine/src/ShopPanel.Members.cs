using System;
using System.Collections;
using System.Collections.Generic;
using Protocols;
using UnityEngine;
using UnityEngine.UI;
using UnityEngineExt;

/// <summary>
/// The members the other ShopPanel parts use: the tab toggles, the emoji-pack popup, the box list
/// and box preview, the owned-item lists, the wingman tab and the reward popup of CoShow.
/// </summary>
public partial class ShopPanel : UIControllerBase
{
    #region Tabs
    //普通(战机)、僚机、DIY、货币(宝箱) 四个页签
    private Toggle normalTabToggle;
    private Toggle wingmanTabToggle;
    private Toggle diyTabToggle;
    private Toggle currencyTabToggle;
    //RefreshView 切换的三个页面
    private Transform normalPage;
    private Transform wingmanPage;
    private Transform diyPage;
    //货币页签打开时显示
    private Transform currencyPage;
    private CanvasGroup xEFnsY5DcNJ;
    #endregion

    #region Emoji pack popup
    private Transform emojiPackPopup;
    private Transform emojiGrid;
    private Text emojiPackDescText;
    private Text emojiPackNameText;
    private Button emojiPackPriceButton;
    private Button emojiPackOkButton;
    private List<GameObject> WqbnsIBCkNk = new List<GameObject>();
    #endregion

    #region Boxes
    //新宝箱标记
    private Transform newBoxMark;
    //三个以内 / 三个以上的宝箱容器
    private Transform fewBoxesContainer;
    private Transform manyBoxesContainer;
    private List<GameObject> boxItemPool = new List<GameObject>();
    private List<GameObject> VKHns0RSg7W = new List<GameObject>();
    //没有宝箱时的提示
    private GameObject noBoxTipPrefab;
    private GameObject noBoxTip;
    //选中的宝箱 id
    private string selectedBoxId;
    private Transform boxLockInfoA;
    private Transform boxLockInfoB;
    private Transform boxLockInfoC;
    private Transform boxPreview;
    private Text boxNameText;
    private Button openBoxButton;
    private Button closeBoxPreviewButton;
    private Transform pRvnxeyih9o;
    private Transform MqqnxQyMgX0;
    private Transform itemDetails;
    private Transform itemDetailSlots;
    private Transform listPanel;
    private Transform previewPanel;
    private Button hideItemDetailsButton;
    private Button closeListButton;
    private Button closePreviewButton;
    #endregion

    #region Shop items
    private string[] shopIds;
    //战机(Type 2)与表情包(Type 4)的商品及其条目
    private List<ShopConfig> aircraftShopConfigs = new List<ShopConfig>();
    private List<GameObject> aircraftShopItems = new List<GameObject>();
    private List<ShopConfig> emojiShopConfigs = new List<ShopConfig>();
    private List<GameObject> emojiShopItems = new List<GameObject>();
    //拥有的战机 id 与剩余秒数(同序), 表情包、涂装、僚机 id
    private List<string> ownedAircraftIds = new List<string>();
    private List<float> ownedAircraftSecondsLeft = new List<float>();
    private List<string> ownedEmojiPackIds = new List<string>();
    private List<string> ownedPaintIds = new List<string>();
    private List<string> ownedWingmanIds = new List<string>();
    #endregion

    #region Reward popup
    private GameObject rewardRoot;
    private GameObject loadingMask;
    private Transform effectNode;
    private Transform coinEffect;
    private Transform lightEffect;
    private Transform emojiPanel;
    private Image emojiIcon;
    private Image emojiAvatarIcon;
    private Text emojiNameText;
    private Text emojiDescText;
    private Text emojiPriceText;
    private Button emojiGetBtn;
    private Transform itemPanel;
    private Image itemAvatarIcon;
    private Text aircraftNameText;
    private Text paintAircraftText;
    private Transform paintInfo;
    private Text paintNameText;
    private Text trialTimeText;
    private Text itemPriceText;
    private Button itemUseBtn;
    private Button itemConfirmBtn;
    #endregion

    /// <summary>
    /// Finds the children the other parts read, by their child names; runs in Create before the
    /// shop items are built.
    /// </summary>
    private void FindChildren()
    {
        normalTabToggle = transform.Find("MQynxA6uk7e").GetComponent<Toggle>();
        wingmanTabToggle = transform.Find("KssnxkwH4eq").GetComponent<Toggle>();
        diyTabToggle = transform.Find("YWlnx1TjRmc").GetComponent<Toggle>();
        currencyTabToggle = transform.Find("z01nxIl207r").GetComponent<Toggle>();
        normalPage = transform.Find("n3RnxuA0vXH");
        wingmanPage = transform.Find("vcgnxrNRAM3");
        diyPage = transform.Find("QOsnxtd5Yn1");
        currencyPage = transform.Find("mBvnxNpjsSX");
        xEFnsY5DcNJ = transform.Find("xEFnsY5DcNJ").GetComponent<CanvasGroup>();

        emojiPackPopup = transform.Find("hYAnsldCQ5x");
        emojiGrid = emojiPackPopup.Find("DFMnsPeLCp1");
        emojiPackDescText = emojiPackPopup.Find("dlFnsxwu9kv").GetComponent<Text>();
        emojiPackNameText = emojiPackPopup.Find("Y0mnssXODte").GetComponent<Text>();
        emojiPackPriceButton = emojiPackPopup.Find("HxXnsMDWh2p").GetComponent<Button>();
        emojiPackOkButton = transform.Find("fPUnsa5Jpth").GetComponent<Button>();
        emojiPrefab = AssetManager.Load<GameObject>(ResourcePath.UIItemPath + "EmojiItem");

        newBoxMark = transform.Find("vcfnx83m7g4");
        fewBoxesContainer = transform.Find("jkknxw5MtDI");
        manyBoxesContainer = transform.Find("fdnnxL11TcZ");
        noBoxTipPrefab = AssetManager.Load<GameObject>(ResourcePath.UIItemPath + "wFanxFsTS2j");
        boxLockInfoA = transform.Find("sUrnsDo7hQc");
        boxLockInfoB = transform.Find("j4ynsmbyWw2");
        boxLockInfoC = transform.Find("TQMnsKWkTae");
        boxPreview = transform.Find("MNrnx3jVuUd");
        boxNameText = transform.Find("iqvnsnZaQqp").GetComponent<Text>();
        openBoxButton = transform.Find("QpRnxz8sdOf").GetComponent<Button>();
        closeBoxPreviewButton = transform.Find("q6xnxoMBbYj").GetComponent<Button>();
        pRvnxeyih9o = transform.Find("pRvnxeyih9o");
        MqqnxQyMgX0 = transform.Find("MqqnxQyMgX0");
        itemDetails = transform.Find("vmonxyME71b");
        itemDetailSlots = transform.Find("VxEnx0aThPW");
        listPanel = transform.Find("onsnxKvxElf");
        previewPanel = transform.Find("yqZnx9miV9v");
        hideItemDetailsButton = transform.Find("TIXnxvgFMss").GetComponent<Button>();
        closeListButton = transform.Find("fJLnx2Bdtqt").GetComponent<Button>();
        closePreviewButton = transform.Find("bpSnxXY7YN2").GetComponent<Button>();

        rewardRoot = transform.Find("RewardRoot").gameObject;
        loadingMask = rewardRoot.transform.Find("LoadingMask").gameObject;
        effectNode = rewardRoot.transform.Find("EffectNode");
        coinEffect = rewardRoot.transform.Find("CoinEffect");
        lightEffect = rewardRoot.transform.Find("LightEffect");
        emojiPanel = rewardRoot.transform.Find("EmojiPanel");
        emojiIcon = emojiPanel.Find("EmojiIcon").GetComponent<Image>();
        emojiAvatarIcon = emojiPanel.Find("Avatar/EmojiAvatarIcon").GetComponent<Image>();
        emojiNameText = emojiPanel.Find("EmojiNameText").GetComponent<Text>();
        emojiDescText = emojiPanel.Find("EmojiDescText").GetComponent<Text>();
        emojiPriceText = emojiPanel.Find("EmojiPriceText").GetComponent<Text>();
        emojiGetBtn = emojiPanel.Find("EmojiGetBtn").GetComponent<Button>();
        itemPanel = rewardRoot.transform.Find("ItemPanel");
        itemAvatarIcon = itemPanel.Find("Avatar/ItemAvatarIcon").GetComponent<Image>();
        aircraftNameText = itemPanel.Find("AircraftNameText").GetComponent<Text>();
        paintAircraftText = itemPanel.Find("PaintAircraftText").GetComponent<Text>();
        paintInfo = itemPanel.Find("Paint/PaintInfo");
        paintNameText = itemPanel.Find("Paint/PaintNameText").GetComponent<Text>();
        trialTimeText = itemPanel.Find("TrialTimeText").GetComponent<Text>();
        itemPriceText = itemPanel.Find("ItemPriceText").GetComponent<Text>();
        itemUseBtn = itemPanel.Find("ItemUseBtn").GetComponent<Button>();
        itemConfirmBtn = itemPanel.Find("ItemConfirmBtn").GetComponent<Button>();
    }

    /// <summary>
    /// A shop item's buy button: an emoji pack opens its pack popup, an aircraft opens the plane
    /// detail panel with its shop entry (as PlanePaintPanel does).
    /// </summary>
    private void OnClickBuyBtn(ShopConfig shopConfig)
    {
        if (shopConfig.Type == ShopTypeEmoji)
        {
            InitNormalShopItem(shopConfig);
            return;
        }
        UIManager.ShowUI(UIInfo.PlaneDetailPanel, true);
        UIManager.Instance.m_currentController.GetComponent<PlaneDetailPanel>().GetShopConfig(shopConfig);
    }

    /// <summary>
    /// The wingman tab: one WingItem per wingman shop entry (Type 5), made once, whose click opens
    /// the wingman buy panel with it; and the wingman equip panel on the tab's page, for the
    /// aircraft flown.
    /// </summary>
    private void ShowWingmen()
    {
        if (wingConfigs == null)
        {
            wingConfigs = new List<ShopConfig>();
            wingPrefabs = new List<GameObject>();
            foreach (string id in ConfigManager.GetShopIds())
            {
                ShopConfig config = ConfigManager.GetShopConfig(id);
                if (config.Type != (long)ItemType.Wingman)
                    continue;
                GameObject item = Instantiate(wingPrefab);
                item.transform.SetParent(wingTabContext, false);
                item.transform.Find(StringManager.ITEMNAME).GetComponent<Text>().text = config.Name;
                item.GetComponent<Button>().onClick.AddListener(() =>
                {
                    wingmanBuyPanel.gameObject.SetActive(true);
                    wingmanBuyPanel.GetComponent<WingmanBuyPanel>().GetData(config);
                });
                wingConfigs.Add(config);
                wingPrefabs.Add(item);
            }
        }
        string vehicleId = Singleton<PlayerManager>.Instance.PlayerInfo.vehicle_id;
        wingmanPage.GetComponent<WingmanEquipPanel>().GetData(vehicleId, Singleton<PlayerManager>.Instance.DictionaryVehicle[vehicleId]);
    }

    /// <summary>
    /// The box preview coroutine for one box id (BoxPreviewRoutine).
    /// </summary>
    private IEnumerator PreviewBox(string id)
    {
        return new BoxPreviewRoutine { id = id, panel = this };
    }

    /// <summary>
    /// The box-opening effect that CoShow hides again once the reward is revealed: mask, effects,
    /// the box animation and the opening sound.
    /// </summary>
    private IEnumerator CoPlayEffect()
    {
        loadingMask.SetActive(true);
        effectNode.gameObject.SetActive(true);
        coinEffect.gameObject.SetActive(true);
        lightEffect.gameObject.SetActive(true);
        HighlightBoxAnimation();
        yield return PlayOpenBoxSound();
    }

    /// <summary>
    /// Clears what an earlier reward left shown: both panels, the trial time and the paint group.
    /// </summary>
    private void ResetDisplay()
    {
        emojiPanel.gameObject.SetActive(false);
        itemPanel.gameObject.SetActive(false);
        trialTimeText.gameObject.SetActive(false);
        paintInfo.transform.parent.gameObject.SetActive(true);
    }

    /// <summary>
    /// Input is blocked by the loading mask while not interactable.
    /// </summary>
    private void SetInteractable(bool interactable)
    {
        loadingMask.SetActive(!interactable);
    }

    private void CloseReward()
    {
        rewardRoot.SetActive(false);
        CloseBoxPreview();
    }

    private void OnEmojiGetClicked(AvatarConfig avatarConfig)
    {
        CloseReward();
    }

    private void OnItemConfirmClicked(AvatarConfig avatarConfig)
    {
        CloseReward();
    }

    /// <summary>
    /// Flies the won aircraft: selects it by its index in the player's vehicle list.
    /// </summary>
    private void OnAircraftUseClicked(AircraftConfig aircraftConfig)
    {
        var req = new ReqSelectVehicle { vehicle_id = aircraftConfig.ID, vehicle_index = Singleton<PlayerManager>.Instance.DictionaryVehicle[aircraftConfig.ID] };
        Singleton<PlayerManager>.Instance.RequestAndReceiveMessage<ReqSelectVehicle, AckSelectVehicle>(req, ack => { }, 5f);
        CloseReward();
    }

    /// <summary>
    /// Wears the won paint on the owned aircraft at vehicleIndex.
    /// </summary>
    private void OnPaintUseClicked(string aircraftId, string paintId, int vehicleIndex)
    {
        var req = new ReqSetVehiclePaint { vehicle_id = aircraftId, vehicle_index = vehicleIndex, paintData = new PaintData { id = paintId } };
        Singleton<PlayerManager>.Instance.RequestAndReceiveMessage<ReqSetVehiclePaint, AckSetVehiclePaint>(req, ack => { }, 5f);
        CloseReward();
    }

    private sealed partial class PackOffer
    {
        /// <summary>
        /// Buys one pack at its gold price.
        /// </summary>
        public void BuyWithGold()
        {
            entry.panel.BuyItem(entry.shopConfig.ID, 1, entry.shopConfig.Type, int.Parse(price[0]), 0, 0, ItemPackage.Single);
        }

        /// <summary>
        /// Buys one pack at its diamond price.
        /// </summary>
        public void BuyWithDiamond()
        {
            entry.panel.BuyItem(entry.shopConfig.ID, 1, entry.shopConfig.Type, 0, int.Parse(price[1]), 0, ItemPackage.Single);
        }

        /// <summary>
        /// The pack's price button: asks with the offer's text and runs its action on yes.
        /// </summary>
        public void AskToBuy()
        {
            UIManager.ShowPopup(PopupType.ChoosePopup, str, action);
        }
    }

    private sealed partial class PackPurchase
    {
        /// <summary>
        /// The buy reply: on success the pack's price button goes; short of money opens the coin
        /// panel.
        /// </summary>
        public void OnAckBuyItem(AckBuyItem ack)
        {
            if (ack.error_code == ItemError.Success)
            {
                UIManager.ShowPopup(PopupType.HintPopup, StringManager.GetString("购买成功"), null, null, false);
                GameAnalytics.Buy(id, count, gold != 0 ? gold : diamond);
                panel.emojiPackPriceButton.gameObject.SetActive(false);
            }
            else if (ack.error_code == ItemError.LackOfGold)
            {
                OpenGoldPanel();
            }
            else if (ack.error_code == ItemError.LackOfDiamond)
            {
                OpenDiamondPanel();
            }
        }
    }
}
