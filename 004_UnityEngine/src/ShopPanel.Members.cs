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
    private Toggle MQynxA6uk7e;
    private Toggle KssnxkwH4eq;
    private Toggle YWlnx1TjRmc;
    private Toggle z01nxIl207r;
    //RefreshView 切换的三个页面
    private Transform n3RnxuA0vXH;
    private Transform vcgnxrNRAM3;
    private Transform QOsnxtd5Yn1;
    //货币页签打开时显示
    private Transform mBvnxNpjsSX;
    private CanvasGroup xEFnsY5DcNJ;
    #endregion

    #region Emoji pack popup
    private Transform hYAnsldCQ5x;
    private Transform DFMnsPeLCp1;
    private Text dlFnsxwu9kv;
    private Text Y0mnssXODte;
    private Button HxXnsMDWh2p;
    private Button fPUnsa5Jpth;
    private List<GameObject> WqbnsIBCkNk = new List<GameObject>();
    #endregion

    #region Boxes
    //新宝箱标记
    private Transform vcfnx83m7g4;
    //三个以内 / 三个以上的宝箱容器
    private Transform jkknxw5MtDI;
    private Transform fdnnxL11TcZ;
    private List<GameObject> qaansvtTE7u = new List<GameObject>();
    private List<GameObject> VKHns0RSg7W = new List<GameObject>();
    //没有宝箱时的提示
    private GameObject wFanxFsTS2j;
    private GameObject ELonxObQGT4;
    //选中的宝箱 id
    private string reInscUJAbg;
    private Transform sUrnsDo7hQc;
    private Transform j4ynsmbyWw2;
    private Transform TQMnsKWkTae;
    private Transform MNrnx3jVuUd;
    private Text iqvnsnZaQqp;
    private Button QpRnxz8sdOf;
    private Button q6xnxoMBbYj;
    private Transform pRvnxeyih9o;
    private Transform MqqnxQyMgX0;
    private Transform vmonxyME71b;
    private Transform VxEnx0aThPW;
    private Transform onsnxKvxElf;
    private Transform yqZnx9miV9v;
    private Button TIXnxvgFMss;
    private Button fJLnx2Bdtqt;
    private Button bpSnxXY7YN2;
    #endregion

    #region Shop items
    private string[] uoMnsAfwltw;
    //战机(Type 2)与表情包(Type 4)的商品及其条目
    private List<ShopConfig> GLsns4XBFEC = new List<ShopConfig>();
    private List<GameObject> HgknsCrWJIA = new List<GameObject>();
    private List<ShopConfig> p3TnsBBfeac = new List<ShopConfig>();
    private List<GameObject> NJgnsZL6wiW = new List<GameObject>();
    //拥有的战机 id 与剩余秒数(同序), 表情包、涂装、僚机 id
    private List<string> mW4ns1p2KM6 = new List<string>();
    private List<float> lyInsNSMJND = new List<float>();
    private List<string> v8SnsLc1Vew = new List<string>();
    private List<string> aI2ns8VoFn0 = new List<string>();
    private List<string> n08nsw5jrkh = new List<string>();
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
    /// Finds the children the other parts read, by their field names; runs in Create before the
    /// shop items are built.
    /// </summary>
    private void FindChildren()
    {
        MQynxA6uk7e = transform.Find("MQynxA6uk7e").GetComponent<Toggle>();
        KssnxkwH4eq = transform.Find("KssnxkwH4eq").GetComponent<Toggle>();
        YWlnx1TjRmc = transform.Find("YWlnx1TjRmc").GetComponent<Toggle>();
        z01nxIl207r = transform.Find("z01nxIl207r").GetComponent<Toggle>();
        n3RnxuA0vXH = transform.Find("n3RnxuA0vXH");
        vcgnxrNRAM3 = transform.Find("vcgnxrNRAM3");
        QOsnxtd5Yn1 = transform.Find("QOsnxtd5Yn1");
        mBvnxNpjsSX = transform.Find("mBvnxNpjsSX");
        xEFnsY5DcNJ = transform.Find("xEFnsY5DcNJ").GetComponent<CanvasGroup>();

        hYAnsldCQ5x = transform.Find("hYAnsldCQ5x");
        DFMnsPeLCp1 = hYAnsldCQ5x.Find("DFMnsPeLCp1");
        dlFnsxwu9kv = hYAnsldCQ5x.Find("dlFnsxwu9kv").GetComponent<Text>();
        Y0mnssXODte = hYAnsldCQ5x.Find("Y0mnssXODte").GetComponent<Text>();
        HxXnsMDWh2p = hYAnsldCQ5x.Find("HxXnsMDWh2p").GetComponent<Button>();
        fPUnsa5Jpth = transform.Find("fPUnsa5Jpth").GetComponent<Button>();
        emojiPrefab = AssetManager.Load<GameObject>(ResourcePath.UIItemPath + "EmojiItem");

        vcfnx83m7g4 = transform.Find("vcfnx83m7g4");
        jkknxw5MtDI = transform.Find("jkknxw5MtDI");
        fdnnxL11TcZ = transform.Find("fdnnxL11TcZ");
        wFanxFsTS2j = AssetManager.Load<GameObject>(ResourcePath.UIItemPath + "wFanxFsTS2j");
        sUrnsDo7hQc = transform.Find("sUrnsDo7hQc");
        j4ynsmbyWw2 = transform.Find("j4ynsmbyWw2");
        TQMnsKWkTae = transform.Find("TQMnsKWkTae");
        MNrnx3jVuUd = transform.Find("MNrnx3jVuUd");
        iqvnsnZaQqp = transform.Find("iqvnsnZaQqp").GetComponent<Text>();
        QpRnxz8sdOf = transform.Find("QpRnxz8sdOf").GetComponent<Button>();
        q6xnxoMBbYj = transform.Find("q6xnxoMBbYj").GetComponent<Button>();
        pRvnxeyih9o = transform.Find("pRvnxeyih9o");
        MqqnxQyMgX0 = transform.Find("MqqnxQyMgX0");
        vmonxyME71b = transform.Find("vmonxyME71b");
        VxEnx0aThPW = transform.Find("VxEnx0aThPW");
        onsnxKvxElf = transform.Find("onsnxKvxElf");
        yqZnx9miV9v = transform.Find("yqZnx9miV9v");
        TIXnxvgFMss = transform.Find("TIXnxvgFMss").GetComponent<Button>();
        fJLnx2Bdtqt = transform.Find("fJLnx2Bdtqt").GetComponent<Button>();
        bpSnxXY7YN2 = transform.Find("bpSnxXY7YN2").GetComponent<Button>();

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
        vcgnxrNRAM3.GetComponent<WingmanEquipPanel>().GetData(vehicleId, Singleton<PlayerManager>.Instance.DictionaryVehicle[vehicleId]);
    }

    /// <summary>
    /// The box preview coroutine for one box id (BoxPreviewRoutine).
    /// </summary>
    private IEnumerator EPTnlbKHwOR(string id)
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

    private sealed partial class lj
    {
        /// <summary>
        /// Buys one pack at its gold price.
        /// </summary>
        public void awf()
        {
            awe.awd.BuyItem(awe.shopConfig.ID, 1, awe.shopConfig.Type, int.Parse(price[0]), 0, 0, ItemPackage.Single);
        }

        /// <summary>
        /// Buys one pack at its diamond price.
        /// </summary>
        public void awg()
        {
            awe.awd.BuyItem(awe.shopConfig.ID, 1, awe.shopConfig.Type, 0, int.Parse(price[1]), 0, ItemPackage.Single);
        }

        /// <summary>
        /// The pack's price button: asks with the offer's text and runs its action on yes.
        /// </summary>
        public void awh()
        {
            UIManager.ShowPopup(PopupType.ChoosePopup, str, action);
        }
    }

    private sealed partial class lk
    {
        /// <summary>
        /// The buy reply: on success the pack's price button goes; short of money opens the coin
        /// panel.
        /// </summary>
        public void awm(AckBuyItem ack)
        {
            if (ack.error_code == ItemError.Success)
            {
                UIManager.ShowPopup(PopupType.HintPopup, StringManager.GetString("购买成功"), null, null, false);
                GameAnalytics.Buy(id, count, gold != 0 ? gold : diamond);
                awj.HxXnsMDWh2p.gameObject.SetActive(false);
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
