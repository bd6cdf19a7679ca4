/*
 * Sets up the shop screen when the panel is created. Create first turns on aspect fitting for the
 * background and runs the base setup. It then caches every tab, button, text and image it needs by
 * walking fixed child paths, loads the item prefabs, materials and currency icons, and spawns
 * hidden preview aircraft and an effect object. Only after that does it call FindChildren,
 * InitShopItems and InitializeButtonEvents, so those calls find the cached fields already
 * assigned. It ends by registering the sub-panels as pop panels and starting the title animation.
 */
using DG.Tweening;
using Google.Protobuf.Protocol;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngineExt;
using Random = UnityEngine.Random;

public partial class ShopPanel : UIControllerBase
{
    #region UI Component
    //c币tog
    private Toggle diamondTog;
    //金币tog
    private Toggle goldTog;
    //机型tog
    private Toggle aircraftTog;
    //机翼tog
    private Toggle wingTog;
    /// <summary>
    /// Looked up under the wing toggle's own transform rather than the panel root, so it moves and
    /// hides together with that toggle.
    /// </summary>
    private Transform wingNewImage;
    private Transform awardPanel;
    private Transform awardTitle;
    private Transform awardContent;
    //礼物tab
    private Transform giftTab;
    //emojitab
    private Transform emojiTab;
    private GameObject wingPrefab;
    private GameObject giftPrefab;
    private GameObject emojiPrefab;
    //机型tab
    private Transform aircraftTab;
    private Transform aircraftTabContext;
    private Transform aircraftTabPanel;
    private Button aircraftCloseBtn;
    //机翼tab
    private Transform wingTab;
    private Transform wingTabContext;
    private Transform wingmanBuyPanel;
    //武器tab
    private Transform weaponTab;
    //buy大按钮
    private Button buyBigBtn;
    //buyGoldbyC币
    private Image buyGoldImage;
    //购买价格
    private Text buyPriceText;
    //描述
    private Text cDescText;
    private Text nameText;
    private Text goldPriceText;
    private Text cPriceText;
    //左右键
    private Button rightArrow;
    private Button leftArrow;
    private Text numText;
    private Transform weaponNewImage;
    private Transform diamondTab;
    private Button diamondBuyBtn;
    private Image diamondGoldImage;
    private Image diamondPriceImage;
    private Text diamondPriceText;
    private Text diamondGoldPriceText;
    private Button diamondLeftArrow;
    private Text diamondNumText;
    private Transform diamondNewImage;
    private Transform otherPanel;
    private Button otherButton01;
    private Button otherButton02;
    private Transform otherHairIco;
    private Text otherNumText;

    /// <summary>
    /// These lists, like most fields below, are not assigned in Create; they start as null until
    /// other members of the class fill them.
    /// </summary>
    private List<ShopConfig> weaponConfigs;
    private List<ShopConfig> wingConfigs;
    private List<GameObject> weaponPrefabs;
    private List<GameObject> wingPrefabs;
    private List<GameObject> shopPrefabs;

    //提示框
    private Transform awardWarningPanel;
    private Text warningQuestionText;
    private Text warningSureText;
    private Button tipSureBtn;
    private Button tipCancelBtn;

    //获得
    private Transform buyPanel;
    private Text buyMaterialText;

    private Scrollbar scrollbar;
    private CanvasGroup tabList;
    private Transform titleText;

    private GameObject hpPrice;
    #endregion

    /// <summary>
    /// 武器列表
    /// </summary>
    private string[] weaponList;
    private int weaponCount;
    private List<string> wingList;
    private Dictionary<string, GameObject> wingItemDic;
    private List<string> mMakeWingList;
    private List<float> mWingPrice;
    private List<string> mGiftList;
    private List<string> mEmojiList;

    //资源
    private Sprite goldIcon;
    private Sprite blueIcon;

    private PanelIndex panelIndex;

    private GameObject weaponPrefab;
    private GameObject aircraftPrefab;
    private GameObject vfxPrefab;

    private string weaponName;
    private Dictionary<string, GameObject> weaponDic;
    private List<GameObject> weaponItemList;
    private ShopConfig cur_config;
    private GameObject targetAircraftA;
    private GameObject targetAircraftB;
    private GameObject vfxtar;

    private Material skullBlueMaterial;
    private Material skullYellowMaterial;
    private Material aquaBlueMaterial;
    private Material aquaGreenMaterial;

    private Animator[] anims;
    private ParticleSystem[] vfxs;

    private AircraftPreview aircraftPreview;

    //类型 道具/捆绑商品
    private string curType;
    /// <summary>
    /// The title's world-space Y, captured at the end of Create just before the title animation
    /// call.
    /// </summary>
    private float panelAnimY;

    /// <summary>
    /// Static, so these callbacks are shared by every ShopPanel instance rather than belonging to
    /// one panel.
    /// </summary>
    private static Action emojiBuyClicked;
    private static Action frameBuyClicked;

    /// <summary>
    /// Every Find path below must match the prefab hierarchy exactly; a missing child makes Find
    /// return null, and the chained GetComponent call then throws, stopping Create partway.
    /// </summary>
    public override void Create()
    {
        //拿到封装组件
        var ratio = transform.Find("BriefishBG").GetComponent<AspectRatioFitter>();
        //开启自适应
        ratio.enabled = true;
        // The fitter is enabled before base.Create runs, so the background already has its aspect
        // fitting on during the base setup.
        base.Create();

        //代表真实 c币数量
        diamondTog = transform.Find("DiamondTog").GetComponent<Toggle>();
        //代表真实 金币数量
        goldTog = transform.Find("GoldTog").GetComponent<Toggle>();
        //机型的UIToogle
        aircraftTog = transform.Find("AircraftTog").GetComponent<Toggle>();
        //机翼的UIToogle 
        wingTog = transform.Find("WingTog").GetComponent<Toggle>();
        wingNewImage = wingTog.transform.Find("NewImage");
        //机翼panel
        wingTab = transform.Find("WingPanel");
        wingTabContext = wingTab.Find("ChoicePanel");
        wingmanBuyPanel = transform.Find("WingmanBuyPanel");
        awardPanel = transform.Find("AwardPanel");
        awardTitle = awardPanel.Find("Title");
        awardContent = awardPanel.Find("Content");
        //礼物panel
        giftTab = transform.Find("GiftPanel");
        //emojiPanel
        emojiTab = transform.Find("EmojiPanel");
        // The wing and gift item prefabs are loaded once here and kept in fields.
        wingPrefab = AssetManager.Load<GameObject>(ResourcePath.UIItemPath + "WingItem");
        giftPrefab = AssetManager.Load<GameObject>(ResourcePath.UIItemPath + "GiftItem");
        //武器panel
        weaponTab = transform.Find("WeaponPanel");
        //买按键
        buyBigBtn = weaponTab.GetComponent<Button>();
        //战机预览
        aircraftPreview = weaponTab.Find("SpacePanel/BgImg").GetComponent<AircraftPreview>();
        //c币颜色
        buyGoldImage = weaponTab.Find("GoldImage").GetComponent<Image>();
        //价格
        buyPriceText = aircraftPreview.transform.Find("PriceText").GetComponent<Text>();
        //介绍
        cDescText = weaponTab.Find("DesPanel/Describe/CText").GetComponent<Text>();
        // NameText is a child of the CText object, so its path depends on the description text
        // staying where it is.
        nameText = cDescText.transform.Find("NameText").GetComponent<Text>();
        cPriceText = weaponTab.Find("DesPanel/CPriceText").GetComponent<Text>();
        goldPriceText = weaponTab.Find("DesPanel/GoldPriceText").GetComponent<Text>();

        //左右键
        leftArrow = weaponTab.Find("SelectHeadGroup/LeftArrow").GetComponent<Button>();
        rightArrow = weaponTab.Find("SelectHeadGroup/RightArrow").GetComponent<Button>();
        numText = weaponTab.Find("SelectHeadGroup/NumText").GetComponent<Text>();
        weaponNewImage = weaponTab.Find("New002Image");

        diamondTab = transform.Find("DiamondPanel");
        // The diamond panel follows the weapon panel's layout: the Button is on the panel root and
        // the arrow and count text sit under SelectHeadGroup.
        diamondBuyBtn = diamondTab.GetComponent<Button>();
        diamondPriceImage = diamondTab.Find("DiamondPriceImage").GetComponent<Image>();
        diamondPriceText = diamondTab.Find("DiamondPriceText").GetComponent<Text>();
        diamondGoldPriceText = diamondTab.Find("GoldPriceText").GetComponent<Text>();
        diamondGoldImage = diamondTab.Find("GoldImage").GetComponent<Image>();
        diamondLeftArrow = diamondTab.Find("SelectHeadGroup/LeftArrow").GetComponent<Button>();
        diamondNumText = diamondTab.Find("SelectHeadGroup/NumText").GetComponent<Text>();
        diamondNewImage = diamondTab.Find("New002Image");

        otherPanel = transform.Find("OtherPanel");
        otherButton01 = otherPanel.Find("Button01").GetComponent<Button>();
        otherButton02 = otherPanel.Find("Button02").GetComponent<Button>();
        otherNumText = otherPanel.Find("DesPanel/NumText").GetComponent<Text>();
        otherHairIco = otherPanel.Find("DesPanel/HairIco");

        //机型tab
        aircraftTab = transform.Find("WholeAircraftRefitPanel");
        aircraftTabPanel = aircraftTab.Find("TabPanel");
        aircraftTabContext = aircraftTabPanel.Find("Context");
        aircraftCloseBtn = aircraftTab.Find("CloseBtn").GetComponent<Button>();

        //提示框
        awardWarningPanel = transform.Find("BuyWarningPanel");
        // The path includes the literal child name "Text (1)", space and parentheses included, so
        // renaming that object breaks this lookup.
        warningSureText = awardWarningPanel.Find("Title/Text (1)").GetComponent<Text>();
        //提示框的问题Text
        warningQuestionText = awardWarningPanel.Find("Title/Text").GetComponent<Text>();
        //提示框sureBtn
        tipSureBtn = awardWarningPanel.Find("SureBtn").GetComponent<Button>();
        //提示框cancelBtn
        tipCancelBtn = awardWarningPanel.Find("CancelBtn").GetComponent<Button>();
        //獲得窗口
        buyPanel = awardWarningPanel.Find("BuyPanel");

        // TabList holds both a Scrollbar and a CanvasGroup on the same object, so both are read
        // from one path.
        scrollbar = transform.Find("TabList").GetComponent<Scrollbar>();
        tabList = transform.Find("TabList").GetComponent<CanvasGroup>();
        titleText = transform.Find("TitleText");

        //item图标
        //武器item
        weaponPrefab = AssetManager.Load<GameObject>(ResourcePath.UIItemPath + "SkillItem");
        //战机item
        aircraftPrefab = AssetManager.Load<GameObject>(ResourcePath.UIItemPath + "ShopItem");

        vfxPrefab = AssetManager.Load<GameObject>(ResourcePath.UIItemPath + "ShopEffect");

        // These three source prefabs are kept only as locals; only the copies made from them are
        // stored.
        GameObject aircraftARes = AssetManager.Load<GameObject>("Prefabs/ShopAircraftA");
        GameObject aircraftBRes = AssetManager.Load<GameObject>("Prefabs/ShopAircraftB");
        GameObject vfxRes = AssetManager.Load<GameObject>("Prefabs/ShopVFX");

        // Four materials are loaded from fixed paths and kept for later use.
        skullBlueMaterial = AssetManager.Load<Material>("Materials/SnyderV9");
        skullYellowMaterial = AssetManager.Load<Material>("Materials/SnyderV1");
        aquaBlueMaterial = AssetManager.Load<Material>("Materials/SnyderV2");
        aquaGreenMaterial = AssetManager.Load<Material>("Materials/SnyderV5");

        // Instantiate with no parent puts the copy at the scene root, outside the UI hierarchy.
        // SetActive(false) keeps it hidden until something turns it on.
        targetAircraftA = Instantiate(aircraftARes);
        targetAircraftA.SetActive(false);
        // Animators and particle systems are collected from aircraft A only; nothing like this is
        // cached for aircraft B.
        anims = targetAircraftA.GetComponentsInChildren<Animator>();
        vfxs = targetAircraftA.GetComponentsInChildren<ParticleSystem>();

        targetAircraftB = Instantiate(aircraftBRes);
        targetAircraftB.SetActive(false);

        vfxtar = Instantiate(vfxRes);
        vfxtar.SetActive(false);

        // Runs after every reference, prefab and preview object above has been assigned.
        FindChildren();
        InitShopItems();

        // The currency sprites are loaded after InitShopItems has returned, so they are still
        // unassigned while that call runs during Create.
        goldIcon = AtlasManager.LoadSprite(ResourcePath.CommonIco(CommonIcoID.Gold));
        blueIcon = AtlasManager.LoadSprite(ResourcePath.CommonIco(CommonIcoID.Diamond));

        // Button handlers are attached last among the setup calls, once all references, items and
        // icons are in place.
        InitializeButtonEvents();

        // All five sub-panels (warning, other, weapon, diamond and wingman buy) are handed to
        // UIManager as pop panels.
        UIManager.SetPanelToPop(awardWarningPanel);
        UIManager.SetPanelToPop(otherPanel);
        UIManager.SetPanelToPop(weaponTab);
        UIManager.SetPanelToPop(diamondTab);
        UIManager.SetPanelToPop(wingmanBuyPanel);

        // The Y is read before PanelTitleAnimation is called, so the stored value is the title's
        // position from before that call.
        panelAnimY = titleText.transform.position.y;
        Utility.PanelTitleAnimation(titleText, -32f, false);
    }
}
