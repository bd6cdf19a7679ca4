/*
 * Drives an aircraft shop detail screen: a rotatable 3D preview, a strip of toggles for the
 * default skin and each paint, attribute stats, and buttons for trial, purchase and suit purchase.
 * Create caches child references, currency sprites, the list of aircraft shop items and the layout
 * positions, and it wires the skin and rotate buttons once. Show refreshes ownership data and
 * restores the layout; GetShopConfig then builds the view through ShowPlaneSuitDesc, which feeds
 * UpdateUnlockBtnState, SetupPriceButton and CalculateAircraftLocation. Purchases go through
 * BuyItem to the server, and a successful reply plays a buy animation that Show later undoes.
 * UpdateChild counts down trial time each frame and rebuilds the view when the shown aircraft's
 * trial runs out.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using DG.Tweening;
using Protocols;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows one aircraft shop entry at a time; the shop entry being shown is held in shopConfig, and
/// ownership state lives in the parallel ownVehicles/vehicleTimes lists.
/// </summary>
public class PlaneDetailPanel : UIControllerBase
{
    private Transform cardPanel;
    private Text planeName;
    private Text planeDes;
    private Transform planePreviewTrans;
    private Button rotateClockwiseBtn;
    private Button rotateAntiClockwiseBtn;
    private Transform modelConfigatinTrans;
    private Transform AirplaneInfoTrans;
    private Transform AirplaneSkinConfigTrans;
    private Button nextSkinBtn;
    private Button lastSkinBtn;
    private Transform skin_TopTrans;
    private Transform btnTrans;
    private Button leftButton;
    private Button rightButton;
    private Button buyButton;
    private Text unlockText;
    private Text useTime;
    private GameObject settingPlaneItemObj;
    private Text ownText;

    /// <summary>
    /// Direction of the last rotate click (-1, 0 or 1), passed to AircraftPreview.Load; Show resets
    /// it to 0.
    /// </summary>
    private int rotateDirection;
    /// <summary>
    /// Every paint config from ConfigManager, refilled by each ShowPlaneSuitDesc call and filtered
    /// there by aircraft ID.
    /// </summary>
    private List<PaintConfig> PaintConfigList = new List<PaintConfig>(); //皮肤列表
    /// <summary>
    /// Toggle order for the skin strip: index 0 is the aircraft's own default skin, followed by its
    /// paints; ChangePaint steps through this list.
    /// </summary>
    private List<string> PropertyItemIds = new List<string>();
    /// <summary>
    /// Maps each ID in PropertyItemIds to its toggle object, so ChangePaint can switch toggles by
    /// ID.
    /// </summary>
    private Dictionary<string , GameObject> PaintItemGameObjtDic = new Dictionary<string, GameObject>();
    /// <summary>
    /// Every toggle object instantiated into the skin strip; ClearToggleItems destroys these, and
    /// ShowPlaneSuitDesc does not clear this list itself.
    /// </summary>
    private List<GameObject> ToggleGameObjs = new List<GameObject>();
    /// <summary>
    /// IDs of usable vehicles the player holds; vehicleTimes holds the remaining seconds at the
    /// same index.
    /// </summary>
    private List<string> ownVehicles = new List<string>();
    private List<float> vehicleTimes = new List<float>();

    /// <summary>
    /// Item IDs of shop entries with Type 2 (aircraft), in shop order; ChangeAircraft cycles
    /// through them.
    /// </summary>
    private List<string> shopItemIds = new List<string>();
    /// <summary>
    /// Every shop ID, not only aircraft; ChangeAircraft scans it to find the shop config for an
    /// item ID.
    /// </summary>
    private string[] aircraftIds;

    /// <summary>
    /// ID of the selected skin toggle: the aircraft ID for the default skin or a paint ID.
    /// </summary>
    private string curPaintId;
    /// <summary>
    /// Attribute panel instance, created on first use and reused for every aircraft afterwards.
    /// </summary>
    private GameObject toggleGameObj;

    private Sprite goldIconSprite;
    private Sprite diamondIconSprite;
    private ShopConfig shopConfig;
    private ShopConfig shopConfig0;

    /// <summary>
    /// True when any shop entry for the shown aircraft has a non-empty SuitPrice; read by the
    /// toggle listeners at the time they fire.
    /// </summary>
    private bool hasSuitPrice = false;
    /// <summary>
    /// The four layout values below are captured in Create so Show can put back what
    /// PlayBuyAnimation moves.
    /// </summary>
    private Vector3 airplaneSkinConfigVec3;
    private Vector3 btnTransV3;
    private Vector3 modelConfigVec3;
    private Vector3 planePreviewVec3;
    /// <summary>
    /// Sound handle from PlayBuyAnimation, stopped with a 0.2 fade in Hide.
    /// </summary>
    private int soundId;
    /// <summary>
    /// Original preview size, restored in Show after PlayBuyAnimation scales it by 1.4.
    /// </summary>
    private float planeImageWidth;
    private float planeImageHeight;
    /// <summary>
    /// World Y of the bottom button bar before it is first animated, passed back to
    /// PanelTitleAnimation in Show.
    /// </summary>
    private float titlePosY;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Create()
    {
        // The fitter is turned on before base.Create runs.
        AspectRatioFitter aspectRatioFitter = transform.Find("Panel").GetComponent<AspectRatioFitter>();
        aspectRatioFitter.enabled = true;

        base.Create();

        // All lookups below use fixed child paths; a renamed child makes Find return null and the
        // following GetComponent call throw.
        cardPanel = transform.Find("CardPanelBg");
        planeName = cardPanel.Find("ModelConfiguration/PlaneName").GetComponent<Text>();
        planeDes = planeName.transform.Find("PlaneDes").GetComponent<Text>();
        planePreviewTrans = cardPanel.Find("AircraftPreview");

        rotateClockwiseBtn = cardPanel.Find("RotateClockwise").GetComponent<Button>();
        rotateAntiClockwiseBtn = cardPanel.Find("RotateAnti-Clockwise").GetComponent<Button>();

        AirplaneSkinConfigTrans = cardPanel.Find("AirplaneSkinConfig");
        skin_TopTrans = AirplaneSkinConfigTrans.Find("skin_top");
        nextSkinBtn = AirplaneSkinConfigTrans.Find("NextSkinBtn").GetComponent<Button>();
        lastSkinBtn = AirplaneSkinConfigTrans.Find("LastSkinBtn").GetComponent<Button>();

        modelConfigatinTrans = cardPanel.Find("PlanePreview");
        AirplaneInfoTrans = modelConfigatinTrans.Find("AirplaneInfo");
        btnTrans = cardPanel.Find("BottomButtons");

        leftButton = btnTrans.Find("LeftButton").GetComponent<Button>();
        rightButton = btnTrans.Find("RightButton").GetComponent<Button>();
        buyButton = btnTrans.Find("BuyButton").GetComponent<Button>();
        unlockText = btnTrans.Find("UnlockText").GetComponent<Text>();
        useTime = btnTrans.Find("UseTime/Text").GetComponent<Text>();

        goldIconSprite = UnityEngineExt.AtlasManager.LoadSprite(ResourcePath.CommonIco(CommonIcoID.Gold));

        diamondIconSprite = UnityEngineExt.AtlasManager.LoadSprite(ResourcePath.CommonIco(CommonIcoID.Diamond));
        ownText = TitlePanel.m_title;
        settingPlaneItemObj = UnityEngineExt.AssetManager.Load(ResourcePath.UIItemPath + "SettingPlaneItem.prefab") as GameObject;

        // The aircraft list must exist before any rotate click, because ChangeAircraft indexes
        // shopItemIds and aircraftIds.
        ShopIds();
        // Listeners are added only here, so they are registered once for the panel's life.
        AddBtnListen();

        // The position is read before the -34 animation below so that Show can animate the bar
        // back to where it started.
        titlePosY = btnTrans.transform.position.y;
        Utility.PanelTitleAnimation(btnTrans, -34f, false);

        // Layout is captured after the setup above and before any buy animation could have moved
        // it.
        airplaneSkinConfigVec3 = AirplaneSkinConfigTrans.localPosition;
        btnTransV3 = btnTrans.localPosition;
        modelConfigVec3 = modelConfigatinTrans.localPosition;
        planePreviewVec3 = planePreviewTrans.localPosition;

        planeImageWidth = planePreviewTrans.GetComponent<RectTransform>().rect.width;
        planeImageHeight = planePreviewTrans.GetComponent<RectTransform>().rect.height;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Show()
    {
        base.Show();

        // Ownership data is refreshed first so the next ShowPlaneSuitDesc sees current trial and
        // purchase state.
        UpdateVehicleData();
        rotateDirection = 0;
        // Destroys skin toggles left over from the previous visit; toggles built before Show would
        // also be removed here, so GetShopConfig is meant to follow Show.
        ClearToggleItems();

        // Paired with the RemoveListener in Hide so a hidden panel does not rebuild on vehicle
        // changes.
        Singleton<PlayerManager>.Instance.onVehicleDataChanged.AddListener(onVehicleDataChanged);

        Utility.PanelTitleAnimation(btnTrans, titlePosY, true);
        // The position, fade, enable and size resets below undo every change made by
        // PlayBuyAnimation.
        AirplaneSkinConfigTrans.localPosition = airplaneSkinConfigVec3;
        modelConfigatinTrans.localPosition = modelConfigVec3;
        planePreviewTrans.localPosition = planePreviewVec3;

        // A zero duration applies full opacity at once.
        rotateClockwiseBtn.GetComponent<Image>().DOFade(1f, 0f);
        rotateClockwiseBtn.enabled = true;
        rotateAntiClockwiseBtn.GetComponent<Image>().DOFade(1f, 0f);
        rotateAntiClockwiseBtn.enabled = true;
        planeName.DOFade(1f, 0f);
        planeDes.DOFade(1f, 0f);

        Utility.SetRectTransformSize(planePreviewTrans.GetComponent<RectTransform>(),
            new Vector2(planeImageWidth, planeImageHeight));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Hide()
    {
        // Moves the button bar to the same -34 value used at creation, matching the position that
        // Show animates back from.
        Utility.PanelTitleAnimation(btnTrans, -34f, false);

        Singleton<PlayerManager>.Instance.onVehicleDataChanged.RemoveListener(onVehicleDataChanged);

        base.Hide();

        // Stops the buy sound, if one is playing, with a 0.2 fade.
        GameMain.StopSound(soundId, 0.2f);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    IEnumerator WaitForCloseSettingAnimation()
    {
        // Keeps both rotate buttons non-interactable for 0.8 s after ChangeAircraft, so a new
        // aircraft cannot be requested while the previous change is still in progress.
        yield return new WaitForSeconds(0.8f);
        rotateClockwiseBtn.interactable = true;
        rotateAntiClockwiseBtn.interactable = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void UpdateChild()
    {
        base.UpdateChild();

        // Each positive entry is decremented by frame time; an entry at zero or below is skipped,
        // so an expired trial triggers the rebuild only once.
        for (int i = 0; i < vehicleTimes.Count; i++)
        {
            if (vehicleTimes[i] <= 0f)
            {
                continue;
            }

            // Example: 90.5 s left and a 0.016 s frame give 90.484, and the cast to long below
            // passes 90 to GetTimeStr.
            vehicleTimes[i] -= Time.deltaTime;

            // Only the entry belonging to the aircraft being shown updates the label or triggers a
            // rebuild; other entries just count down.
            int index = ownVehicles.IndexOf(shopConfig.ItemID);
            if (index != i)
            {
                continue;
            }

            if (vehicleTimes[index] > 0f)
            {
                useTime.text = Utility.ColorText(Palette.Yellow_Common,
                    string.Format(StringManager.GetString("mtPlaneShopTrialTimeLeft"), Utility.GetTimeStr((long)vehicleTimes[index])));
            }
            else
            {
                //试用到期 刷新
                UpdateVehicleData();
                ClearToggleItems();
                ShowPlaneSuitDesc(shopConfig);
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void GetShopConfig(ShopConfig shopConfig)
    {
        // Stores the requested entry and builds the whole view for it; ShowPlaneSuitDesc then sets
        // shopConfig, which the rest of the panel reads.
        this.shopConfig0 = shopConfig;
        ShowPlaneSuitDesc(shopConfig0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnBuySuccess()
    {
        // Refreshes from PlayerManager so the bought aircraft should now appear in ownVehicles; if
        // it does not, IndexOf returns -1 and vehicleTimes[-1] throws.
        UpdateVehicleData();

        unlockText.gameObject.SetActive(false);
        useTime.transform.parent.gameObject.SetActive(false);
        leftButton.gameObject.SetActive(false);

        int index = ownVehicles.IndexOf(shopConfig.ItemID);
        // A permanent purchase hides every button and shows the unlocked message; a timed purchase
        // keeps the buy buttons and the countdown visible.
        if (vehicleTimes[index] == GlobalData.perpetual)
        {
            rightButton.gameObject.SetActive(false);
            buyButton.gameObject.SetActive(false);
            unlockText.gameObject.SetActive(true);
            unlockText.text = StringManager.GetString("mtPlaneShopAlreadyUnlockedTips");
        }
        else
        {
            rightButton.gameObject.SetActive(true);
            if (buyButton.gameObject.activeSelf)
            {
                buyButton.gameObject.SetActive(true);
            }
            useTime.transform.parent.gameObject.SetActive(true);
        }

        // Tells the preview about the purchase and then starts the buy animation.
        planePreviewTrans.GetComponent<AircraftPreview>().AckBuyAircraft();
        PlayBuyAnimation();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void PlayBuyAnimation()
    {
        // Moves the preview to world point (0, 2) over 1 s and enlarges it 1.4 times, for example
        // 400x300 to 560x420.
        planePreviewTrans.DOMove(new Vector2(0f, 2f), 1f);
        Utility.SetRectTransformSize(planePreviewTrans.GetComponent<RectTransform>(),
            new Vector2(planeImageWidth * 1.4f, planeImageHeight * 1.4f));
        // Slides the skin strip and the info block out in world space over 0.2 s.
        AirplaneSkinConfigTrans.DOMoveY(-40f, 0.2f);
        modelConfigatinTrans.DOMoveX(100f, 0.2f);
        // Each rotate button is disabled only after its fade completes; Show turns it back on and
        // restores opacity.
        rotateClockwiseBtn.GetComponent<Image>().DOFade(0f, 0.2f).OnComplete(() => rotateClockwiseBtn.enabled = false);
        rotateAntiClockwiseBtn.GetComponent<Image>().DOFade(0f, 0.2f).OnComplete(() => rotateAntiClockwiseBtn.enabled = false);
        planeName.DOFade(0f, 0.2f);
        planeDes.DOFade(0f, 0.2f);
        // The handle is kept so Hide can stop this sound.
        soundId = GameMain.PlaySound(ConfigManager.GetSoundConfig().Boost2, false);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void onVehicleDataChanged()
    {
        // Rebuilds the view for the current entry, in the same order as the trial-expiry branch in
        // UpdateChild: data, then toggles, then the description.
        UpdateVehicleData();
        ClearToggleItems();
        ShowPlaneSuitDesc(shopConfig);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void AddBtnListen()
    {
        // The last-skin button steps forward (+1) and the next-skin button steps backward (-1)
        // through PropertyItemIds.
        lastSkinBtn.onClick.AddListener(() => { this.ChangePaint(1); });
        nextSkinBtn.onClick.AddListener(() => { this.ChangePaint(-1); });

        // Clockwise moves to the previous aircraft (-1) and anticlockwise to the next (+1); the
        // sign is also passed on as the preview's rotate direction.
        rotateClockwiseBtn.onClick.AddListener(() => { this.ChangeAircraft(-1); });
        rotateAntiClockwiseBtn.onClick.AddListener(() => { this.ChangeAircraft(1); });
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void ChangeAircraft(int dir)
    {
        GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
        // Stored before the rebuild so ShowPlaneSuitDesc passes it to AircraftPreview.Load.
        rotateDirection = dir;
        ClearToggleItems();

        // Wraps around shopItemIds. With 3 items, index 0 and dir -1 selects index 2, and index 2
        // with dir +1 selects 0; if the current item is missing, IndexOf gives -1, so +1 selects 0
        // and -1 selects the last.
        int index = shopItemIds.IndexOf(shopConfig.ItemID);
        if (index + dir < 0)
        {
            index = shopItemIds.Count - 1;
        }
        else if (index + dir >= shopItemIds.Count)
        {
            index = 0;
        }
        else
        {
            index += dir;
        }

        // Finds the first shop config whose item ID matches; if there is no match the view stays
        // cleared.
        for (int i = 0; i < aircraftIds.Length; i++)
        {
            ShopConfig config = ConfigManager.GetShopConfig(aircraftIds[i]);
            if (config.ItemID == shopItemIds[index])
            {
                ShowPlaneSuitDesc(config);
                break;
            }
        }

        // Locks rotation until WaitForCloseSettingAnimation re-enables it 0.8 s later.
        rotateClockwiseBtn.interactable = false;
        rotateAntiClockwiseBtn.interactable = false;
        StartCoroutine(WaitForCloseSettingAnimation());
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void ChangePaint(int dir)
    {
        GameMain.PlaySound(GlobalVar.AudioId.Inside, false);

        int index = PropertyItemIds.IndexOf(curPaintId);
        // The current toggle is switched off first; its listener clears its label before the next
        // toggle is switched on.
        PaintItemGameObjtDic[curPaintId].GetComponent<Toggle>().isOn = false;

        // Same wrap rule as ChangeAircraft: with 3 skins, index 0 and dir -1 selects 2.
        if (index + dir < 0)
        {
            index = PropertyItemIds.Count - 1;
        }
        else if (index + dir >= PropertyItemIds.Count)
        {
            index = 0;
        }
        else
        {
            index += dir;
        }

        string itemId = PropertyItemIds[index];
        // Turning the toggle on fires its onValueChanged listener from ShowPlaneSuitDesc, which
        // updates curPaintId, the buttons and the preview paint.
        PaintItemGameObjtDic[itemId].GetComponent<Toggle>().isOn = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ShowPlaneSuitDesc(ShopConfig shopConfig)
    {
        AircraftAttrConfig aircraftAttrConfig;
        AircraftAttrConfig aircraftAttrConfig2;

        // The three lookups are cleared even when the early return below fires, so a non-aircraft
        // entry leaves an empty skin strip.
        this.shopConfig = shopConfig;
        PropertyItemIds.Clear();
        PaintItemGameObjtDic.Clear();
        PaintConfigList.Clear();

        bool isOwnVehicle = false;
        // Ownership is captured once here; the toggle listeners below reuse this value until the
        // next rebuild.
        if (ownVehicles.Contains(this.shopConfig.ItemID))
        {
            isOwnVehicle = true;
        }

        //shop只要飞机
        if (shopConfig.Type != 2)
        {
            return;
        }

        AircraftPreview aircraftPreview = planePreviewTrans.GetComponent<AircraftPreview>();
        // The preview loads the aircraft and is then told whether the player owns it.
        aircraftPreview.Load(shopConfig.ItemID, rotateDirection, false, true);
        aircraftPreview.SetLocked(isOwnVehicle);
        AircraftSkin airplaneItems = aircraftPreview.GetAircraftItems();

        hasSuitPrice = false;
        AircraftConfig aircraftConfig = ConfigManager.GetAircraftConfig(shopConfig.ItemID);
        ownText.text = aircraftConfig.ShowName;

        string[] shopIds = ConfigManager.GetShopIds();
        // Scans every shop entry, so a suit price on any entry for this aircraft enables the suit
        // button.
        for (int i = 0; i < shopIds.Length; i++)
        {
            ShopConfig config = ConfigManager.GetShopConfig(shopIds[i]);
            if (aircraftConfig.ID == config.ItemID && !string.IsNullOrEmpty(config.SuitPrice))
            {
                hasSuitPrice = true;
            }
        }

        string[] paintIds = ConfigManager.GetPaintIds();
        for (int i = 0; i < paintIds.Length; i++)
        {
            PaintConfigList.Add(ConfigManager.GetPaintConfig(paintIds[i]));
        }

        //飞机本身的选项
        GameObject aircraftItemObj = GameObject.Instantiate(settingPlaneItemObj);
        // The default-skin toggle is added first, so it sits at index 0 of PropertyItemIds and in
        // the strip.
        aircraftItemObj.transform.SetParent(skin_TopTrans, false);
        // All skin toggles share the strip's ToggleGroup.
        aircraftItemObj.GetComponent<Toggle>().group = skin_TopTrans.GetComponent<ToggleGroup>();
        aircraftItemObj.transform.Find("Icon").GetComponent<Image>().overrideSprite =
            UnityEngineExt.AtlasManager.LoadSprite(aircraftConfig.Icon);
        Text aircraftItemText = aircraftItemObj.transform.Find("Name").GetComponent<Text>();
        PropertyItemIds.Add(aircraftConfig.ID);
        PaintItemGameObjtDic.Add(aircraftConfig.ID, aircraftItemObj);
        ToggleGameObjs.Add(aircraftItemObj);

        // The price button is shown before the state update; UpdateUnlockBtnState hides it again
        // for permanently owned aircraft.
        rightButton.gameObject.SetActive(true);
        UpdateUnlockBtnState(shopConfig, isOwnVehicle, hasSuitPrice);

        aircraftItemObj.GetComponent<Toggle>().onValueChanged.AddListener(isOn =>
        {
            // A toggle switched off only clears its own label.
            if (!isOn)
            {
                aircraftItemText.text = string.Empty;
                return;
            }
            aircraftItemText.text = StringManager.GetString("mtPlaneShopDefaultPaint");
            curPaintId = aircraftConfig.ID;
            UpdateUnlockBtnState(shopConfig, isOwnVehicle, hasSuitPrice);
            // Empty paint and extra arguments select the aircraft's default look.
            airplaneItems.SetPaint(aircraftConfig.ID, string.Empty, string.Empty);
        });

        //涂装选项
        for (int i = 0; i < PaintConfigList.Count; i++)
        {
            // A paint belongs to this aircraft when the text before its last underscore equals the
            // aircraft ID; for example "A1_3" gives "A1". Every paint ID must contain an
            // underscore, or Substring receives -1 and throws.
            int separatorIndex = PaintConfigList[i].ID.LastIndexOf("_");
            string paintAircraftId = PaintConfigList[i].ID.Substring(0, separatorIndex);
            if (paintAircraftId != aircraftConfig.ID)
            {
                continue;
            }

            // Copied into a local so each listener keeps its own index rather than the loop
            // variable.
            int paintIndex = i;
            GameObject paintItemObj = GameObject.Instantiate(settingPlaneItemObj);
            paintItemObj.transform.SetParent(skin_TopTrans, false);
            paintItemObj.GetComponent<Toggle>().group = skin_TopTrans.GetComponent<ToggleGroup>();
            paintItemObj.transform.Find("Icon").GetComponent<Image>().overrideSprite =
                UnityEngineExt.AtlasManager.LoadSprite(PaintConfigList[i].Icon);
            Text paintItemText = paintItemObj.transform.Find("Name").GetComponent<Text>();
            PaintItemGameObjtDic.Add(PaintConfigList[paintIndex].ID, paintItemObj);
            ToggleGameObjs.Add(paintItemObj);
            PropertyItemIds.Add(PaintConfigList[i].ID);

            paintItemObj.GetComponent<Toggle>().onValueChanged.AddListener(isOn =>
            {
                if (!isOn)
                {
                    paintItemText.text = string.Empty;
                    return;
                }
                paintItemText.text = PaintConfigList[paintIndex].Name;
                curPaintId = PaintConfigList[paintIndex].ID;
                UpdateUnlockBtnState(shopConfig, isOwnVehicle, hasSuitPrice);
                airplaneItems.SetPaint(aircraftConfig.ID, curPaintId, string.Empty);
            });
        }

        planeDes.text = aircraftConfig.Special;
        planeName.text = aircraftConfig.Desc;

        // Selects the default skin; if the new toggle was off, its listener fires and sets
        // curPaintId and the button state.
        PaintItemGameObjtDic[PropertyItemIds[0]].GetComponent<Toggle>().isOn = true;

        // The attribute panel is created once and re-initialised for each aircraft.
        if (toggleGameObj == null)
        {
            toggleGameObj = GameObject.Instantiate(UnityEngineExt.AssetManager.Load(ResourcePath.UIItemPath + "PlanePropertyItem.prefab") as GameObject);
            UIManager.ReplaceString(toggleGameObj);
            toggleGameObj.transform.SetParent(AirplaneInfoTrans, false);
        }

        // Attribute configs are looked up by the item ID with the suffixes "_1" and "_2".
        aircraftAttrConfig = ConfigManager.GetAircraftAttrConfig(shopConfig.ItemID + "_1");
        aircraftAttrConfig2 = ConfigManager.GetAircraftAttrConfig(shopConfig.ItemID + "_2");
        toggleGameObj.GetComponent<PropertyComponet>().Init(aircraftAttrConfig, aircraftAttrConfig2);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateUnlockBtnState(ShopConfig shopConfig, bool isOwnVehicle, bool hasSuitPrice)
    {
        // Starts from a hidden countdown and unlock message; only the branches below turn them on.
        useTime.transform.parent.gameObject.SetActive(false);
        unlockText.gameObject.SetActive(false);

        if (isOwnVehicle)
        {
            leftButton.gameObject.SetActive(false);

            int index = ownVehicles.IndexOf(shopConfig.ItemID);
            // vehicleTimes holds GlobalData.perpetual for a purchase with no expiry and a
            // countdown in seconds otherwise.
            if (vehicleTimes[index] == GlobalData.perpetual)
            {
                //永久已获取
                rightButton.gameObject.SetActive(false);
                buyButton.gameObject.SetActive(false);
                unlockText.gameObject.SetActive(true);
                unlockText.text = StringManager.GetString("mtPlaneShopAlreadyUnlockedTips");
            }
            else
            {
                rightButton.gameObject.SetActive(true);
                if (hasSuitPrice)
                {
                    buyButton.gameObject.SetActive(true);
                }
                useTime.transform.parent.gameObject.SetActive(true);
                // A timed owner can still buy the aircraft at full price or as a suit, so the
                // price buttons are set up again.
                SetupPriceButton(shopConfig, hasSuitPrice);
            }
        }
        else if (string.IsNullOrEmpty(shopConfig.TrialPrice))
        {
            leftButton.gameObject.SetActive(false);
            SetupPriceButton(shopConfig, hasSuitPrice);
        }
        else
        {
            //试用
            string[] trialPrice = Utility.GetMoney(shopConfig.TrialPrice);
            leftButton.gameObject.SetActive(true);
            // The first character of the price string chooses the currency. From the GetMoney
            // result, index 1 is displayed for diamonds and index 0 for gold; other prefixes leave
            // the icon and text unchanged.
            if (shopConfig.TrialPrice[0] == 'D')
            {
                leftButton.transform.Find("CostIcon").GetComponent<Image>().overrideSprite = diamondIconSprite;
                leftButton.transform.Find("PriceText").GetComponent<Text>().text = trialPrice[1];
            }
            else if (shopConfig.TrialPrice[0] == 'G')
            {
                leftButton.transform.Find("CostIcon").GetComponent<Image>().overrideSprite = goldIconSprite;
                leftButton.transform.Find("PriceText").GetComponent<Text>().text = trialPrice[0];
            }

            leftButton.transform.Find("Text").GetComponent<Text>().text = StringManager.GetString("mtPlaneShopTrialBtn");
            Text trialTimeText = leftButton.transform.Find("TimeText").GetComponent<Text>();
            // The configured trial time is converted by GetTrailTime and then formatted for
            // display.
            trialTimeText.text = Utility.GetTimeStr(Utility.GetTrailTime(shopConfig.TrialTime));
            SetupPriceButton(shopConfig, hasSuitPrice);
        }

        // Runs after every branch so the visible buttons are laid out for their final combination.
        CalculateAircraftLocation();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void CalculateAircraftLocation()
    {
        List<Vector3> positions = new List<Vector3>();
        // Reads five anchor children, Location1 to Location5, under the button bar; all five must
        // exist.
        for (int j = 0; j < 5; j++)
        {
            positions.Add(btnTrans.Find(string.Concat("Location", j + 1)).transform.position);
        }

        bool leftActive = leftButton.gameObject.activeSelf;
        bool rightActive = rightButton.gameObject.activeSelf;
        bool buyActive = buyButton.gameObject.activeSelf;

        // Three buttons use anchors 1, 3 and 5; two use 2 and 4; the price button alone uses the
        // middle anchor 3.
        if (leftActive && rightActive && buyActive)
        {
            leftButton.transform.position = positions[0];
            rightButton.transform.position = positions[2];
            buyButton.transform.position = positions[4];
        }
        else if (leftActive && rightActive)
        {
            leftButton.transform.position = positions[1];
            rightButton.transform.position = positions[3];
        }
        else if (!leftActive && rightActive && buyActive)
        {
            rightButton.transform.position = positions[1];
            buyButton.transform.position = positions[3];
        }
        else if (!leftActive && rightActive)
        {
            // If the price button is hidden, as for a permanent owner, no button is moved.
            rightButton.transform.position = positions[2];
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetupPriceButton(ShopConfig shopConfig, bool hasSuitPrice)
    {
        // The price button is always shown here, even when the caller showed it earlier.
        rightButton.gameObject.SetActive(true);
        Image rightIcon = rightButton.transform.Find("PriceIcon").GetComponent<Image>();
        Text rightPriceText = rightButton.transform.Find("PriceText").GetComponent<Text>();
        // GetMoney's result is indexed as gold [0], diamond [1] and another currency [2], matching
        // the BuyItem arguments below.
        string[] price = Utility.GetMoney(shopConfig.Price);
        if (shopConfig.Price[0] == 'D')
        {
            rightIcon.overrideSprite = diamondIconSprite;
            rightPriceText.text = price[1];
        }
        else if (shopConfig.Price[0] == 'G')
        {
            rightIcon.overrideSprite = goldIconSprite;
            rightPriceText.text = price[0];
        }

        if (hasSuitPrice)
        {
            string[] suitPrice = Utility.GetMoney(shopConfig.SuitPrice);
            buyButton.gameObject.SetActive(true);
            Image buyIcon = buyButton.transform.Find("PriceIcon").GetComponent<Image>();
            Text buyPriceText = buyButton.transform.Find("PriceText").GetComponent<Text>();
            if (shopConfig.SuitPrice[0] == 'D')
            {
                buyIcon.overrideSprite = diamondIconSprite;
                buyPriceText.text = suitPrice[1];
            }
            else if (shopConfig.SuitPrice[0] == 'G')
            {
                buyIcon.overrideSprite = goldIconSprite;
                buyPriceText.text = suitPrice[0];
            }
        }
        else
        {
            buyButton.gameObject.SetActive(false);
        }

        // Listeners are replaced on every call, so rebuilding the view never stacks several
        // purchase handlers on one button.
        rightButton.onClick.RemoveAllListeners();
        rightButton.onClick.AddListener(() =>
        {
            // The price array captured here is parsed when the button is clicked; a non-numeric
            // part makes int.Parse throw.
            BuyItem(shopConfig.ID, 1, shopConfig.Type, int.Parse(price[0]), int.Parse(price[1]), int.Parse(price[2]), ItemPackage.Single);
            GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
        });

        buyButton.onClick.RemoveAllListeners();
        buyButton.onClick.AddListener(() =>
        {
            // Suit and trial prices are re-read from the config when clicked rather than captured.
            string[] suitPrice = Utility.GetMoney(shopConfig.SuitPrice);
            BuyItem(shopConfig.ID, 1, shopConfig.Type, int.Parse(suitPrice[0]), int.Parse(suitPrice[1]), int.Parse(suitPrice[2]), ItemPackage.Suit);
            GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
        });

        leftButton.onClick.RemoveAllListeners();
        // The trial handler is attached even when the button is hidden; it can only run when
        // UpdateUnlockBtnState has shown the button.
        leftButton.onClick.AddListener(() =>
        {
            string[] trialPrice = Utility.GetMoney(shopConfig.TrialPrice);
            BuyItem(shopConfig.ID, 1, shopConfig.Type, int.Parse(trialPrice[0]), int.Parse(trialPrice[1]), int.Parse(trialPrice[2]), ItemPackage.Trial);
            GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
        });
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void BuyItem(string id, int count, long type, int gold, int diamond, int currency, ItemPackage itemPackage)
    {
        var req = new ReqBuyItem()
        {
            shop_id = id,
            type = (ItemType)type,
            gold_price = gold,
            diamond_price = diamond,
            currency_price = currency,
            num = count,
            item_package = itemPackage
        };
        // Sends the purchase and handles the reply in the callback; the last argument, 5f, is
        // passed to RequestAndReceiveMessage.
        Singleton<PlayerManager>.Instance.RequestAndReceiveMessage<ReqBuyItem, AckBuyItem>(req,
            (ack) =>
            {
                if (ack.error_code == ItemError.Success)
                {
                    UIManager.ShowPopup(PopupType.HintPopup, StringManager.GetString("mtBuySuccessTips"), null, null, false);
                    // OnBuySuccess rebuilds ownership data before the vehicle index is read below.
                    OnBuySuccess();
                    // Reports the gold price, or the diamond price when gold is 0.
                    GameAnalytics.Buy(id, count, gold != 0 ? gold : diamond, itemPackage);
                    ShopConfig boughtConfig = ConfigManager.GetShopConfig(id);
                    // Selects the new aircraft using the index PlayerManager holds for it;
                    // DictionaryVehicle must contain the item ID.
                    SelectPlane(boughtConfig.ItemID, Singleton<PlayerManager>.Instance.DictionaryVehicle[boughtConfig.ItemID]);
                }
                else if (ack.error_code == ItemError.LackOfDiamond)
                {
                    // Not enough diamonds or gold offers to open the coin panel on the matching
                    // tab; other error codes show nothing here.
                    UIManager.ShowPopup(PopupType.ChoosePopup, StringManager.GetString("mtPurchaseFailureDiamondNotEnoughTips"), () =>
                    {
                        UIManager.Instance.moneyType = MoneyType.Diamond;
                        UIManager.ShowUI(UIInfo.CoinPanel, true);
                    }, null, false);
                }
                else if (ack.error_code == ItemError.LackOfGold)
                {
                    UIManager.ShowPopup(PopupType.ChoosePopup, StringManager.GetString("mtPurchaseFailureGoldNotEnoughTips"), () =>
                    {
                        UIManager.Instance.moneyType = MoneyType.Gold;
                        UIManager.ShowUI(UIInfo.CoinPanel, true);
                    }, null, false);
                }
            }, 5f);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void SelectPlane(string vehicleId, int index)
    {
        var req = new ReqSelectVehicle
        {
            vehicle_id = vehicleId,
            vehicle_index = index
        };
        // Asks the server to make the vehicle current; the reply is only logged.
        Singleton<PlayerManager>.Instance.RequestAndReceiveMessage<ReqSelectVehicle, AckSelectVehicle>(req,
            ackSelectVehicle =>
            {
                if (ackSelectVehicle.error_code == ItemError.Success)
                {
                    Debug.Log(string.Format("飞机{0}切换成功", vehicleId));
                }
                else if (ackSelectVehicle.error_code == ItemError.InvalidID)
                {
                    Debug.Log(string.Format("飞机{0}切换失败", vehicleId));
                }
            }, 5f);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void ClearToggleItems()
    {
        // Destroys every skin toggle and empties the list so the next build starts from an empty
        // strip.
        foreach (GameObject shopPanelItem in ToggleGameObjs)
        {
            GameObject.Destroy(shopPanelItem);
        }
        ToggleGameObjs.Clear();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void ShopIds()
    {
        // Filters the full shop list down to aircraft item IDs (Type 2), keeping shop order.
        aircraftIds = ConfigManager.GetShopIds();
        shopItemIds.Clear();
        for (int i = 0; i < aircraftIds.Length; i++)
        {
            ShopConfig shopConfig = ConfigManager.GetShopConfig(aircraftIds[i]);
            if (shopConfig.Type == 2) //shop只要飞机
            {
                shopItemIds.Add(shopConfig.ItemID);
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void UpdateVehicleData()
    {
        // Both lists are rebuilt together so each index refers to the same vehicle.
        ownVehicles.Clear();
        vehicleTimes.Clear();
        var vehicleData = Singleton<PlayerManager>.Instance.VehicleDataList;
        for (int i = 0; i < vehicleData.Count; ++i)
        {
            // Vehicles marked unusable are left out, so they count as not owned.
            if (vehicleData[i].usable == false)
            {
                continue;
            }
            ownVehicles.Add(vehicleData[i].id);
            long num = 0;
            // An expire_time of 0 means no expiry and is stored as GlobalData.perpetual.
            if (vehicleData[i].expire_time == 0)
            {
                num = GlobalData.perpetual;
            }
            else
            {
                // Millisecond timestamps are converted to whole seconds before subtracting, for
                // example 1,000,090,000 and 1,000,000,000 give 90; a past expiry is clamped to 0.
                num = vehicleData[i].expire_time / 1000 - Singleton<PlayerManager>.Instance.ServerTime / 1000;
                if (num <= 0) num = 0;
            }
            vehicleTimes.Add(num);
        }
    }
}
