/*
 * Runs the hangar screen where the player browses the paint schemes of the aircraft chosen in
 * HangarPanel, buys locked ones, equips one, and edits its colour. Show rebuilds a toggle list:
 * the default item plus each paint whose ID prefix matches the aircraft. Selecting an item stores
 * its ID in perpetualItemID, and ShowPaint then loads that paint's stored colour and two preset
 * colours into the 3D preview, the swatch toggles and the RGB sliders. Slider handlers only raise
 * flags, and UpdateChild pushes each channel to the preview at most once per 0.1 s. Picking a
 * swatch or confirming a preset on an owned paint sends ReqSetVehiclePaint at once, while the save
 * button sends the slider colour after a confirmation popup. Many steps detach toggle or slider
 * listeners before setting values in code, so those writes don't feed back into previews or server
 * requests.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngineExt;

public class PlanePaintPanel : UIControllerBase
{
    #region Control
    /// <summary>
    /// R值
    /// </summary>
    public float RColor
    {
        get { return r_Color; }
        set { r_Color = value; }
    }
    /// <summary>
    /// G值
    /// </summary>
    public float GColor
    {
        get { return g_Color; }
        set { g_Color = value; }
    }
    /// <summary>
    /// B值
    /// </summary>
    public float BColor
    {
        get { return b_Color; }
        set { b_Color = value; }
    }
    /// <summary>
    /// 开启计时器
    /// </summary>
    public bool TimerStarts
    {
        get { return _timerStarts; }
        set { _timerStarts = value; }
    }
    /// <summary>
    /// R值是否被更改
    /// </summary>
    public bool RIsChanged
    {
        // Setting this true makes the next UpdateChild call apply r_Color to the preview, as long
        // as at least 0.1 s has passed since the last red update and the slider panel is active.
        get { return rIsChanged; }
        set { rIsChanged = value; }
    }
    /// <summary>
    /// G值是否被更改
    /// </summary>
    public bool GIsChanged
    {
        get { return gIsChanged; }
        set { gIsChanged = value; }
    }
    /// <summary>
    /// B值是否被更改
    /// </summary>
    public bool BIsChanged
    {
        get { return bIsChanged; }
        set { bIsChanged = value; }
    }
    #endregion
    #region Text
    /// <summary>
    /// 飞机名称文本
    /// </summary>
    Text planeNameText;
    /// <summary>
    /// 涂装名称文本
    /// </summary>
    Text explainText;
    #endregion
    #region Button
    /// <summary>
    /// 保存颜色按钮
    /// </summary>
    Button itemBuyButton;
    /// <summary>
    /// 重置颜色按钮
    /// </summary>
    Button resetColorButton;
    /// <summary>
    /// 详情区域
    /// </summary>
    Transform detailArea;
    /// <summary>
    /// 购买按钮
    /// </summary>
    Button buyButton;
    /// <summary>
    /// 时限按钮
    /// </summary>
    Button timeLimitButton;
    /// <summary>
    /// 下一个涂装按钮
    /// </summary>
    Button nextButton;
    /// <summary>
    /// 上一个涂装按钮
    /// </summary>
    Button previousButton;
    /// <summary>
    /// 使用按钮
    /// </summary>
    Button useButton;
    /// <summary>
    /// 确认颜色按钮
    /// </summary>
    Button confirmColorButton;
    /// <summary>
    /// 物品列表父物体
    /// </summary>
    Transform paintItemParent;
    #endregion
    #region Preview
    /// <summary>
    /// 价格显示区域
    /// </summary>
    Transform priceArea;
    /// <summary>
    /// 预览区域
    /// </summary>
    Transform aircraftPrevewArea;
    #endregion
    #region Color
    /// <summary>
    /// 预览
    /// </summary>
    Transform colorPrevew;
    /// <summary>
    /// 颜色滑动条父物体
    /// </summary>
    Transform colorSliderParent;
    /// <summary>
    /// R值滑动条
    /// </summary>
    Slider rValueSlider;
    /// <summary>
    /// G值滑动条
    /// </summary>
    Slider gValueSlider;
    /// <summary>
    /// B值滑动条
    /// </summary>
    Slider bValueSlider;
    /// <summary>
    /// 预览飞机
    /// </summary>
    Transform previewTransform;
    /// <summary>
    /// 预览飞机的初始位置
    /// </summary>
    Vector3 previewPosition;
    /// <summary>
    /// 颜色选项区域
    /// </summary>
    Transform paintToggleArea;
    /// <summary>
    /// 颜色选项父物体
    /// </summary>
    Transform paintToggleParent;
    /// <summary>
    /// 默认颜色
    /// </summary>
    Toggle defaultToggle;
    /// <summary>
    /// 预设颜色一
    /// </summary>
    Toggle presetToggle01;
    /// <summary>
    /// 预设颜色二
    /// </summary>
    Toggle presetToggle02;
    /// <summary>
    /// 颜色选项一
    /// </summary>
    Toggle colorToggle01;
    /// <summary>
    /// 颜色选项二
    /// </summary>
    Toggle colorToggle02;
    /// <summary>
    /// 颜色选项三
    /// </summary>
    Toggle colorToggle03;
    /// <summary>
    /// 颜色选项四
    /// </summary>
    Toggle colorToggle04;
    /// <summary>
    /// 颜色选项五
    /// </summary>
    Toggle colorToggle05;
    /// <summary>
    /// 颜色选项六
    /// </summary>
    Toggle colorToggle06;
    /// <summary>
    /// 颜色选项七
    /// </summary>
    Toggle colorToggle07;
    /// <summary>
    /// 颜色选项八
    /// </summary>
    Toggle colorToggle08;
    /// <summary>
    /// 预设颜色一的显示
    /// </summary>
    Image presetColorImage01;
    /// <summary>
    /// 预设颜色二的显示
    /// </summary>
    Image presetColorImage02;
    /// <summary>
    /// 向下提示箭头
    /// </summary>
    Transform downArrow;
    /// <summary>
    /// 向上提示箭头
    /// </summary>
    Transform upArrow;
    /// <summary>
    /// 滚动条
    /// </summary>
    Scrollbar itemSlider;
    /// <summary>
    /// 皮肤配置
    /// </summary>
    List<PaintConfig> paintIDList = new List<PaintConfig>();
    /// <summary>
    /// 颜色值对应的Toggle
    /// </summary>
    Dictionary<string, Toggle> colorHexToTog = new Dictionary<string, Toggle>();
    /// <summary>
    /// 配色数组
    /// </summary>
    List<string> colorArray = new List<string>();
    /// <summary>
    /// 颜色的Toggle列表
    /// </summary>
    List<Toggle> togList = new List<Toggle>();
    /// <summary>
    /// 列表中的涂装ID
    /// </summary>
    List<string> itemIdList = new List<string>();
    /// <summary>
    /// 物品字典
    /// </summary>
    Dictionary<string, GameObject> savePaint = new Dictionary<string, GameObject>();
    /// <summary>
    /// 物品模版
    /// </summary>
    GameObject markingTemple;
    /// <summary>
    /// 商品ID
    /// </summary>
    string[] shopID;
    /// <summary>
    /// 金色小图片
    /// </summary>
    Sprite goldenSprite;
    /// <summary>
    /// 钻石小图片
    /// </summary>
    Sprite diamondsSprite;
    /// <summary>
    /// 当前选中的涂装ID
    /// </summary>
    string perpetualItemID;
    /// <summary>
    /// 当前选中的涂装在列表中的序号
    /// </summary>
    int perpetualID;
    /// <summary>
    /// 颜色变换值
    /// </summary>
    private float r_Color;
    /// <summary>
    /// 颜色变换值
    /// </summary>
    private float g_Color;
    /// <summary>
    /// 颜色变换值
    /// </summary>
    private float b_Color;
    /// <summary>
    /// R值滑动条背景
    /// </summary>
    Image colorOne;
    /// <summary>
    /// G值滑动条背景
    /// </summary>
    Image colorTwo;
    /// <summary>
    /// B值滑动条背景
    /// </summary>
    Image colorThree;
    /// <summary>
    /// 预览中的颜色
    /// </summary>
    Color previewColor;
    /// <summary>
    /// 上一次预览的颜色
    /// </summary>
    Color lastPreviewColor;
    /// <summary>
    /// 使用中的颜色
    /// </summary>
    Color currentColor;
    /// <summary>
    /// 预览颜色的的记录
    /// </summary>
    string yuLanColors;
    /// <summary>
    /// 机库UI
    /// </summary>
    HangarPanel hangarPanel;
    /// <summary>
    /// 常数配置
    /// </summary>
    ConstConfig constConfig;
    /// <summary>
    /// Aircraft Item
    /// </summary>
    AircraftSkin aircraftItem;
    /// <summary>
    /// 修改时间
    /// </summary>
    float rBeforeModification, gBeforeModification, bBeforeModification;
    /// <summary>
    /// 开始计时
    /// </summary>
    private bool _timerStarts;
    /// <summary>
    /// 是否被修改
    /// </summary>
    private bool rIsChanged;
    /// <summary>
    /// 是否被修改
    /// </summary>
    private bool gIsChanged;
    /// <summary>
    /// 是否被修改
    /// </summary>
    private bool bIsChanged;
    /// <summary>
    /// 颜色是否被预览更改
    /// </summary>
    private bool isColorChanged;
    /// <summary>
    /// 当前选中的toggle
    /// </summary>
    Toggle currentToggle;
    /// <summary>
    /// 剩余秒数
    /// </summary>
    private float perpetualSubtraction;
    /// <summary>
    /// 当前飞机的数据
    /// </summary>
    Protocols.VehicleData vehicleData;
    /// <summary>
    /// 详情区域的高度位置
    /// </summary>
    float detailAreaPosY;
    #endregion

    public struct ItemValidity
    {
        public int[] gold;
        public int[] diamond;
        public int[] validity;
    }

    /// <summary>
    /// 面板初始化
    /// </summary>
    public override void Create()
    {
        base.Create();
        //商品id等于商城中涂装的id
        shopID = ConfigManager.GetShopIds();

        #region Common
        planeNameText = transform.Find("PlaneDetailArea/InfoArea/Name").GetComponent<Text>();
        explainText = transform.Find("PlaneDetailArea/InfoArea/Description").GetComponent<Text>();
        colorPrevew = transform.Find("ColorPrevew");
        #endregion
        #region Preview
        previewTransform = transform.Find("AircraftPreview");
        // Stored once so the preview can later be moved sideways (x of -69 or -327) while keeping
        // its original y and z.
        previewPosition = previewTransform.localPosition;
        #endregion
        #region ColorEdit
        colorSliderParent = transform.Find("ColorSlider");
        // ResetSliders and ShowPaint write channel × 255 into these sliders, and ChangeSliderColor
        // and OnValueChanged divide by 255, so slider values are treated as 0–255 per channel.
        rValueSlider = colorSliderParent.Find("RValueSlider").GetComponent<Slider>();
        gValueSlider = colorSliderParent.Find("GValueSlider").GetComponent<Slider>();
        bValueSlider = colorSliderParent.Find("BValueSlider").GetComponent<Slider>();
        #endregion
        #region Button
        itemBuyButton = colorSliderParent.Find("ItemBuyButton").GetComponent<Button>();
        resetColorButton = colorSliderParent.Find("ToOthersButton").GetComponent<Button>();
        detailArea = transform.Find("PlaneDetailArea");
        buyButton = detailArea.Find("BuyButton").GetComponent<Button>();
        timeLimitButton = detailArea.Find("UsedButton").GetComponent<Button>();
        useButton = detailArea.Find("UseButton").GetComponent<Button>();
        nextButton = detailArea.Find("WearButton").GetComponent<Button>();
        previousButton = detailArea.Find("RemoveButton").GetComponent<Button>();
        confirmColorButton = colorSliderParent.Find("ConfirmButton").GetComponent<Button>();
        #endregion
        paintItemParent = detailArea.Find("viewport/content");
        // Prefab instantiated once per list entry in Refresh; every entry is expected to have a
        // Toggle, a "Head" image with a ColorTune, and a "close" child.
        markingTemple = AssetManager.Load(ResourcePath.UIItemPath + "PaintItem") as GameObject;
        goldenSprite = AtlasManager.LoadSprite(ResourcePath.CommonIco(CommonIcoID.Gold));
        diamondsSprite = AtlasManager.LoadSprite(ResourcePath.CommonIco(CommonIcoID.Diamond));
        priceArea = detailArea.Find("Price");
        aircraftPrevewArea = transform.Find("AircraftPreview");
        // Taken from whichever controller is current when Create runs; its AircraftId picks the
        // aircraft for every later lookup, request and config read in this panel.
        hangarPanel = UIManager.Instance.m_currentController.GetComponent<HangarPanel>();
        colorOne = transform.Find("ColorSlider/RValueSlider/Background").GetComponent<Image>();
        colorTwo = transform.Find("ColorSlider/GValueSlider/Background").GetComponent<Image>();
        colorThree = transform.Find("ColorSlider/BValueSlider/Background").GetComponent<Image>();
        // Initial channel values only; ResetSliders and ShowPaint overwrite them whenever a paint
        // is shown.
        r_Color = transform.Find("ColorSlider/RValueSlider").GetComponent<Slider>().value;
        g_Color = transform.Find("ColorSlider/GValueSlider").GetComponent<Slider>().value;
        b_Color = transform.Find("ColorSlider/BValueSlider").GetComponent<Slider>().value;
        constConfig = ConfigManager.GetConstConfig();
        itemBuyButton.transform.Find("priceBg").GetComponent<Image>().overrideSprite = goldenSprite;

        #region Toggle
        paintToggleArea = detailArea.Find("ColorOutsideSliderArea");
        paintToggleParent = paintToggleArea.Find("MainpartGroupToggle");
        // All eleven colour toggles (default, two presets, eight swatches) share this area's
        // ToggleGroup, so turning one on turns the previous one off, and its listener receives
        // isOn false.
        ToggleGroup toggleGroup = paintToggleArea.GetComponent<ToggleGroup>();
        defaultToggle = paintToggleParent.Find("Toggle1").GetComponent<Toggle>();
        defaultToggle.group = toggleGroup;
        presetToggle01 = paintToggleParent.Find("Toggle2").GetComponent<Toggle>();
        presetToggle01.group = toggleGroup;
        presetToggle02 = paintToggleParent.Find("Toggle3").GetComponent<Toggle>();
        presetToggle02.group = toggleGroup;
        colorToggle01 = paintToggleParent.Find("Toggle4").GetComponent<Toggle>();
        colorToggle01.group = toggleGroup;
        colorToggle02 = paintToggleParent.Find("Toggle5").GetComponent<Toggle>();
        colorToggle02.group = toggleGroup;
        colorToggle03 = paintToggleParent.Find("Toggle6").GetComponent<Toggle>();
        colorToggle03.group = toggleGroup;
        colorToggle04 = paintToggleParent.Find("Toggle7").GetComponent<Toggle>();
        colorToggle04.group = toggleGroup;
        colorToggle05 = paintToggleParent.Find("Toggle8").GetComponent<Toggle>();
        colorToggle05.group = toggleGroup;
        colorToggle06 = paintToggleParent.Find("Toggle9").GetComponent<Toggle>();
        colorToggle06.group = toggleGroup;
        colorToggle07 = paintToggleParent.Find("Toggle10").GetComponent<Toggle>();
        colorToggle07.group = toggleGroup;
        colorToggle08 = paintToggleParent.Find("Toggle11").GetComponent<Toggle>();
        colorToggle08.group = toggleGroup;
        presetColorImage01 = presetToggle01.transform.Find("Head").GetComponent<Image>();
        presetColorImage02 = presetToggle02.transform.Find("Head").GetComponent<Image>();
        downArrow = paintToggleArea.Find("DownArrow");
        upArrow = paintToggleArea.Find("UpArrow");
        itemSlider = paintToggleArea.Find("Scrollbar").GetComponent<Scrollbar>();
        #endregion
        #region 通过string查找物体

        // The empty key stands for "no custom colour", which is what OnResetColorClick sends.
        // ShowPaint's ContainsKey lookup therefore selects the default toggle when the stored
        // colour is empty.
        colorHexToTog.Add(string.Empty, defaultToggle);
        // Each fixed swatch is keyed by the hex string from ToHexStringRGB, the same conversion
        // used when colours are saved or compared. A stored colour string finds its swatch only
        // when the two strings are exactly equal.
        colorHexToTog.Add(new Color(1f, 51 / 255f, 62 / 255f).ToHexStringRGB(), colorToggle01);
        colorHexToTog.Add(new Color(1f, 132 / 255f, 0f).ToHexStringRGB(), colorToggle02);
        colorHexToTog.Add(new Color(1f, 253 / 255f, 99 / 255f).ToHexStringRGB(), colorToggle03);
        colorHexToTog.Add(new Color(106 / 255f, 238 / 255f, 21 / 255f).ToHexStringRGB(), colorToggle04);
        colorHexToTog.Add(new Color(33 / 255f, 217 / 255f, 172 / 255f).ToHexStringRGB(), colorToggle05);
        colorHexToTog.Add(new Color(65 / 255f, 208 / 255f, 238 / 255f).ToHexStringRGB(), colorToggle06);
        colorHexToTog.Add(new Color(27 / 255f, 126 / 255f, 195 / 255f).ToHexStringRGB(), colorToggle07);
        colorHexToTog.Add(new Color(123 / 255f, 116 / 255f, 210 / 255f).ToHexStringRGB(), colorToggle08);
        #endregion
        #region 添加Toggle到List中（方便寻找）

        // Both lists are filled in the same pass, so colorArray[i] is always the key that maps to
        // togList[i]. OnColorToggleChanged and InitScrollbarValue rely on that pairing by index.
        foreach (KeyValuePair<string, Toggle> pair in colorHexToTog)
        {
            colorArray.Add(pair.Key);
            togList.Add(pair.Value);
        }
        #endregion

        AddListeners();
        // Read before the first PanelTitleAnimation call. ShowTitleAnimation later passes this
        // stored y back with true.
        detailAreaPosY = detailArea.transform.position.y;
        Utility.PanelTitleAnimation(detailArea, -39f, false);
        Image downArrowImage = downArrow.GetComponent<Image>();
        Image upArrowImage = upArrow.GetComponent<Image>();
        // Each arrow fades to transparent over 0.3 s and back, repeating without end (-1 loops,
        // Yoyo), for the lifetime of the panel.
        downArrowImage.DOFade(0f, 0.3f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
        upArrowImage.DOFade(0f, 0.3f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
    }
    /// <summary>
    /// 添加按钮监听
    /// </summary>
    void AddListeners()
    {
        // Next and previous step through itemIdList by one, wrapping at either end (see
        // ChangePaint).
        nextButton.onClick.AddListener(NextPaint);
        previousButton.onClick.AddListener(PreviousPaint);
        itemBuyButton.onClick.AddListener(OnSaveColorClick);
        resetColorButton.onClick.AddListener(OnResetColorClick);
        // Both helpers clear existing listeners before adding their own, so they can be called
        // again later (ShowPaint and ResetSliders do) without stacking handlers.
        AddSliderListeners();
        AddToggleListeners();
        timeLimitButton.onClick.AddListener(OnTimeLimitClick);
    }

    /// <summary>
    /// 根据滚动条位置显示提示箭头
    /// </summary>
    void RefreshArrows()
    {
        // Example: a value of 0.05 shows only the up arrow, 0.95 shows only the down arrow, and
        // 0.5 shows both.
        if (itemSlider.value < 0.1)
        {
            downArrow.gameObject.SetActive(false);
            upArrow.gameObject.SetActive(true);
        }
        else if (itemSlider.value > 0.9)
        {
            downArrow.gameObject.SetActive(true);
            upArrow.gameObject.SetActive(false);
        }
        else
        {
            downArrow.gameObject.SetActive(true);
            upArrow.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 添加颜色Toggle的监听
    /// </summary>
    void AddToggleListeners()
    {
        for (int i = 0; i < togList.Count; i++)
        {
            // The loop variable is copied so each lambda captures its own index instead of sharing
            // i, which would equal togList.Count by the time any toggle fires.
            int index = i;
            // Clearing first keeps exactly one handler per toggle, even though ShowPaint calls
            // this method every time a paint is shown.
            togList[index].onValueChanged.RemoveAllListeners();
            togList[index].onValueChanged.AddListener((isOn) => OnColorToggleChanged(isOn, index));
        }
        presetToggle01.onValueChanged.RemoveAllListeners();
        presetToggle01.onValueChanged.AddListener(OnPresetToggle01Changed);
        presetToggle02.onValueChanged.RemoveAllListeners();
        presetToggle02.onValueChanged.AddListener(OnPresetToggle02Changed);
        confirmColorButton.onClick.RemoveAllListeners();
        confirmColorButton.onClick.AddListener(OnConfirmColorClick);
    }

    /// <summary>
    /// 选择颜色
    /// </summary>
    /// <param name="isOn">If set to <c>true</c> is on.</param>
    /// <param name="index">The index.</param>
    void OnColorToggleChanged(bool isOn, int index)
    {
        // Inside the ToggleGroup every switch also fires an off event for the old toggle; only the
        // toggle turning on does any work.
        if (!isOn)
            return;
        currentToggle = togList[index];
        // Swatch selection keeps the preview at x -69, the position used while the slider panel is
        // closed; the preset handlers move it to -327.
        previewTransform.localPosition = new Vector3(-69f, previewPosition.y, previewPosition.z);
        // Index 0 pairs with the empty-string key, so that toggle clears the custom colour instead
        // of previewing one.
        if (index == 0)
        {
            OnResetColorClick();
        }
        else
        {
            // The stored hex key is turned back into a Color, then passed through
            // PreviewPaintColor, which may save it to the server for an owned paint.
            PreviewPaintColor(perpetualItemID, Utility.StringToColor(colorArray[index]));
        }
    }

    /// <summary>
    /// 添加滑动条的监听
    /// </summary>
    void AddSliderListeners()
    {
        rValueSlider.onValueChanged.RemoveAllListeners();
        rValueSlider.onValueChanged.AddListener(OnRValueChanged);
        gValueSlider.onValueChanged.RemoveAllListeners();
        // This is the same Slider as gValueSlider, found again by its path.
        transform.Find("ColorSlider/GValueSlider").GetComponent<Slider>().onValueChanged.AddListener(OnGValueChanged);
        bValueSlider.onValueChanged.RemoveAllListeners();
        bValueSlider.onValueChanged.AddListener(OnBValueChanged);
    }

    /// <summary>
    /// 加载预览色彩配置
    /// </summary>
    /// <param name="paintId">涂装ID</param>
    /// <param name="color">Color.</param>
    void PreviewPaintColor(string paintId, Color color)
    {
        // Marks the colour as changed so a successful save response shows the "saved" message
        // instead of the "reset" one (see ShowColorSaved).
        isColorChanged = true;
        string colorHex = color.ToHexStringRGB();
        string equippedPaint = Singleton<PlayerManager>.Instance.GetAircraftInfo(hangarPanel.AircraftId).paint;
        string savedColorString = Singleton<PlayerManager>.Instance.GetAircraftInfo(hangarPanel.AircraftId).color;
        Color savedColor;
        // The comparison colour is the player's stored colour if one exists; otherwise it falls
        // back to the paint's default texture colour from GetPaint.
        if (savedColorString != string.Empty)
        {
            savedColor = Utility.StringToColor(savedColorString);
        }
        else
        {
            savedColor = GetPaint(paintId);
        }

        // For a paint the player doesn't own, the colour is only shown on the local preview and
        // nothing is sent.
        if (!Singleton<PlayerManager>.Instance.IsPaintExist(paintId))
        {
            transform.Find("AircraftPreview").GetComponent<AircraftPreview>().GetAircraftItems().PreviewColor(colorHex);
            return;
        }

        // Re-selecting the colour already saved on the equipped paint sends no request.
        if (paintId == equippedPaint && color == savedColor)
            return;

        // Sends the colour for perpetualItemID with isWear false, so a successful reply goes to
        // ShowColorSaved. The current preset swatch images are sent along, so any preset edits are
        // saved too.
        SetVehiclePaint(hangarPanel.AircraftId
            , Singleton<PlayerManager>.Instance.DictionaryVehicle[hangarPanel.AircraftId]
            , perpetualItemID
            , Singleton<PlayerManager>.Instance.GetPaintIndex(perpetualItemID)
            , colorHex
            , false
            , presetColorImage01.color.ToHexStringRGB()
            , presetColorImage02.color.ToHexStringRGB());
    }

    /// <summary>
    /// 获得飞机皮肤颜色
    /// </summary>
    /// <returns>The paint.</returns>
    /// <param name="id">Identifier.</param>
    Color GetPaint(string id)
    {
        // Stays white when the configured ColorTarget is neither Diffuse, All nor Emissive.
        Color tempColor = Color.white;

        // A paint ID reads its target from the paint config; the empty ID (default paint) reads it
        // from the aircraft config. Both read defaults from aircraftItem, which Refresh must have
        // loaded first.
        if (!string.IsNullOrEmpty(id))
        {
            PaintConfig paintConfig = ConfigManager.GetPaintConfig(id);
            ColorTarget colorTarget = (ColorTarget)paintConfig.ColorTarget;
            switch (colorTarget)
            {
                case ColorTarget.Diffuse:
                case ColorTarget.All:
                    tempColor = aircraftItem.GetMainTexDefaultColor();
                    break;
                case ColorTarget.Emissive:
                    tempColor = aircraftItem.GetEmissionMapDefaultColor();
                    break;
            }
        }
        else
        {
            AircraftConfig aircraftConfig = ConfigManager.GetAircraftConfig(hangarPanel.AircraftId);
            ColorTarget colorTarget = (ColorTarget)aircraftConfig.ColorTarget;
            switch (colorTarget)
            {
                case ColorTarget.Diffuse:
                case ColorTarget.All:
                    tempColor = aircraftItem.GetMainTexDefaultColor();
                    break;
                case ColorTarget.Emissive:
                    tempColor = aircraftItem.GetEmissionMapDefaultColor();
                    break;
            }
        }
        return tempColor;
    }

    /// <summary>
    /// 显示
    /// </summary>
    public override void Show()
    {
        base.Show();
        // Old list items are destroyed before Refresh builds new ones. Unity defers Destroy to the
        // end of the frame, so the old and new items coexist briefly under paintItemParent.
        Destroy();
        // Refresh turns on the equipped item's toggle, whose handler reads perpetualItemID and,
        // for shop paints, vehicleData. RefreshExpireTime is what fills vehicleData, and it runs
        // after this.
        Refresh();
        InitScrollbarValue();
        RefreshExpireTime();
        ResetSliders();
        RefreshArrows();
        // Added on every Show; Hide removes all scrollbar listeners, so the handler is never
        // doubled.
        itemSlider.onValueChanged.AddListener(OnItemSliderChanged);
        StartCoroutine(ShowTitleAnimation());
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public override void Hide()
    {
        base.Hide();
        Utility.PanelTitleAnimation(detailArea, -39f, false);
        itemSlider.onValueChanged.RemoveAllListeners();
    }

    /// <summary>
    /// 标题动画
    /// </summary>
    IEnumerator ShowTitleAnimation()
    {
        // Waits two frames before playing the title animation back to the stored detailAreaPosY.
        yield return null;
        yield return null;
        Utility.PanelTitleAnimation(detailArea, detailAreaPosY, true);
    }

    /// <summary>
    /// 初始化滚动条位置
    /// </summary>
    void InitScrollbarValue()
    {
        // Example: an empty stored colour matches the default key at index 0 and sets the
        // scrollbar to 0. Index 7 or 8 sets it to 1. A colour not in colorArray (IndexOf gives -1)
        // also sets 1.
        string color = Singleton<PlayerManager>.Instance.GetAircraftInfo(hangarPanel.AircraftId).color;
        if (colorArray.IndexOf(color) > 6)
        {
            itemSlider.value = 1f;
        }
        else if (colorArray.IndexOf(color) >= 0)
        {
            itemSlider.value = 0f;
        }
        else
        {
            itemSlider.value = 1f;
        }
    }

    /// <summary>
    /// 装备成功提示
    /// </summary>
    void ShowEquipped()
    {
        // Updates the use button's label as well as showing the popup, because OnSetVehiclePaint
        // only disables the button.
        useButton.transform.Find("useText").GetComponent<Text>().text = StringManager.GetString("使用中");
        UIManager.ShowPopup(PopupType.HintPopup, StringManager.GetString("使用中"), null, null, false);
    }

    /// <summary>
    /// 颜色按键状态
    /// </summary>
    void ItemInteractable(bool savedImage)
    {
        // Applies to all eleven colour toggles; ShowPaint passes false for unowned paints so their
        // colours can't be chosen.
        defaultToggle.interactable = savedImage;
        colorToggle01.interactable = savedImage;
        colorToggle02.interactable = savedImage;
        colorToggle03.interactable = savedImage;
        colorToggle04.interactable = savedImage;
        colorToggle05.interactable = savedImage;
        colorToggle06.interactable = savedImage;
        colorToggle07.interactable = savedImage;
        colorToggle08.interactable = savedImage;
        presetToggle01.interactable = savedImage;
        presetToggle02.interactable = savedImage;
    }

    /// <summary>
    /// 刷新涂装列表
    /// </summary>
    void Refresh()
    {
        // The three collections are rebuilt from scratch on each Show, so keys added to savePaint
        // can't collide with entries from an earlier Show.
        paintIDList.Clear();
        savePaint.Clear();
        itemIdList.Clear();
        AircraftConfig aircraftConfig = ConfigManager.GetAircraftConfig(hangarPanel.AircraftId);
        AircraftPreview aircraftPreview = aircraftPrevewArea.GetComponent<AircraftPreview>();
        aircraftPreview.Load(aircraftConfig.ID, 0, false, true);
        // aircraftItem must be reloaded here because GetPaint, ShowPaint and the previews all go
        // through it.
        aircraftItem = aircraftPreview.GetAircraftItems();
        planeNameText.text = aircraftConfig.ShowName;
        colorPrevew.gameObject.SetActive(false);

        // Every paint config is loaded; the loop below keeps only those belonging to the current
        // aircraft.
        string[] paintIds = ConfigManager.GetPaintIds();
        for (int i = 0; i < paintIds.Length; i++)
        {
            paintIDList.Add(ConfigManager.GetPaintConfig(paintIds[i]));
        }

        //默认涂装
        GameObject defaultItem = Instantiate(markingTemple);
        defaultItem.transform.SetParent(paintItemParent, false);
        ToggleGroup toggleGroup = paintItemParent.GetComponent<ToggleGroup>();
        defaultItem.GetComponent<Toggle>().group = toggleGroup;
        Sprite planeIcon = AtlasManager.LoadSprite(aircraftConfig.Icon);
        Image defaultIcon = defaultItem.transform.Find("Head").GetComponent<Image>();
        defaultIcon.GetComponent<ColorTune>().Satruation = 1f;
        defaultIcon.overrideSprite = planeIcon;
        defaultItem.transform.Find("close").gameObject.SetActive(false);
        // The default item is always at index 0 of itemIdList under the empty key, matching the
        // empty paint ID that PlayerManager uses for "no paint equipped".
        savePaint.Add(string.Empty, defaultItem);
        itemIdList.Add(string.Empty);
        // Cleared before any toggle is switched on, so handlers start from the default selection.
        perpetualItemID = string.Empty;
        Toggle defaultItemToggle = defaultItem.transform.GetComponent<Toggle>();
        defaultItemToggle.onValueChanged.RemoveAllListeners();
        defaultItemToggle.onValueChanged.AddListener((isOn) => OnDefaultItemToggled(isOn, defaultItem));

        for (int i = 0; i < paintIDList.Count; i++)
        {
            // Paint IDs are expected as "<aircraftId>_<suffix>": "jet_01_3" gives "jet_01". With
            // no underscore, LastIndexOf returns -1 and Substring throws.
            int separator = paintIDList[i].ID.LastIndexOf("_");
            string aircraftId = paintIDList[i].ID.Substring(0, separator);
            if (aircraftId != hangarPanel.AircraftId)
                continue;

            // Copy of i for the closures below; the value indexes paintIDList, not itemIdList,
            // because skipped configs leave gaps.
            int index = i;
            GameObject paintItem = Instantiate(markingTemple);
            paintItem.transform.SetParent(paintItemParent, false);
            paintItem.GetComponent<Toggle>().group = toggleGroup;
            Sprite paintIcon = AtlasManager.LoadSprite(paintIDList[i].Icon);
            Image iconImage = paintItem.transform.Find("Head").GetComponent<Image>();
            ColorTune iconTune = iconImage.GetComponent<ColorTune>();
            iconImage.overrideSprite = paintIcon;
            itemIdList.Add(paintIDList[i].ID);
            savePaint.Add(paintIDList[i].ID, paintItem);
            Toggle paintToggle = paintItem.transform.GetComponent<Toggle>();

            // Owned paints get a full-colour icon, no lock overlay, and a plain selection handler.
            if (Singleton<PlayerManager>.Instance.IsPaintExist(paintIDList[i].ID))
            {
                iconTune.Satruation = 1f;
                paintItem.transform.Find("close").gameObject.SetActive(false);
                paintToggle.onValueChanged.RemoveAllListeners();
                paintToggle.onValueChanged.AddListener((isOn) => OnOwnedPaintToggled(isOn, index, paintItem));
            }
            else
            {
                // Unowned paints get a desaturated icon, a lock overlay, and a handler that also
                // carries the matching shop entry for price display and purchase.
                iconTune.Satruation = 0f;
                paintItem.transform.Find("close").gameObject.SetActive(true);
                ShopConfig shopCg = null;
                // Stops at the first shop entry whose ItemID is this paint; the lambda below
                // captures that config.
                for (int j = 0; j < shopID.Length; j++)
                {
                    shopCg = ConfigManager.GetShopConfig(shopID[j]);
                    if (shopCg.ItemID == paintIDList[i].ID)
                        break;
                }
                paintToggle.onValueChanged.RemoveAllListeners();
                paintToggle.onValueChanged.AddListener((isOn) => OnShopPaintToggled(isOn, index, paintItem, shopCg));
            }
        }

        string equippedPaint = Singleton<PlayerManager>.Instance.GetAircraftInfo(hangarPanel.AircraftId).paint;
        // Turning on the equipped item's toggle fires its handler, which fills the description,
        // buttons, preview and sliders for the first time.
        if (string.IsNullOrEmpty(equippedPaint))
        {
            savePaint[string.Empty].GetComponent<Toggle>().isOn = true;
        }
        else
        {
            savePaint[equippedPaint].GetComponent<Toggle>().isOn = true;
        }
    }

    /// <summary>
    /// 选择默认涂装
    /// </summary>
    void OnDefaultItemToggled(bool isOn, GameObject item)
    {
        // When the group turns this item off it becomes clickable again; the item that is on stays
        // non-interactable so clicking it again does nothing.
        if (!isOn)
        {
            item.transform.GetComponent<Toggle>().interactable = true;
            return;
        }
        // The slider panel is closed on every selection change; only a preset toggle opens it.
        colorSliderParent.gameObject.SetActive(false);
        explainText.text = StringManager.GetString("默认涂装");
        RefreshConfirmButton(string.Empty);
        RefreshBuyButton(null, true);
        // perpetualItemID must be set before ShowPaint and RefreshUseButton, since GetPaintColor
        // and the use-button check both read it.
        perpetualItemID = string.Empty;
        ShowPaint(string.Empty);
        RefreshUseButton();
        item.transform.GetComponent<Toggle>().interactable = false;
    }

    /// <summary>
    /// 选择已拥有的涂装
    /// </summary>
    void OnOwnedPaintToggled(bool isOn, int index, GameObject item)
    {
        if (!isOn)
        {
            item.transform.GetComponent<Toggle>().interactable = true;
            return;
        }
        colorSliderParent.gameObject.SetActive(false);
        explainText.text = paintIDList[index].Name;
        RefreshConfirmButton(paintIDList[index].ID);
        // Passing true hides the buy and time-limit buttons, leaving RefreshUseButton to show the
        // use button.
        RefreshBuyButton(null, true);
        perpetualItemID = paintIDList[index].ID;
        ShowPaint(paintIDList[index].ID);
        RefreshUseButton();
        item.transform.GetComponent<Toggle>().interactable = false;
    }

    /// <summary>
    /// 选择商城中的涂装
    /// </summary>
    void OnShopPaintToggled(bool isOn, int index, GameObject item, ShopConfig shopConfig)
    {
        if (!isOn)
        {
            item.transform.GetComponent<Toggle>().interactable = true;
            return;
        }
        colorSliderParent.gameObject.SetActive(false);
        explainText.text = paintIDList[index].Name;
        RefreshConfirmButton(paintIDList[index].ID);
        // No RefreshUseButton call here: RefreshBuyButton hides the use button for unowned paints.
        RefreshBuyButton(shopConfig, false);
        // Set before ShowPaint, which reads it through GetPaintColor.
        perpetualItemID = paintIDList[index].ID;
        ShowPaint(paintIDList[index].ID);
        item.transform.GetComponent<Toggle>().interactable = false;
    }

    /// <summary>
    /// 刷新购买按钮
    /// </summary>
    /// <param name="shopConfig">Shop config.</param>
    /// <param name="isOwned">If set to <c>true</c> is owned.</param>
    void RefreshBuyButton(ShopConfig shopConfig, bool isOwned)
    {
        // Owned paints need neither button; the use button is left for RefreshUseButton to manage.
        if (isOwned)
        {
            buyButton.gameObject.SetActive(false);
            timeLimitButton.gameObject.SetActive(false);
            return;
        }

        // The choice between the buy and time-limit buttons depends only on the aircraft's
        // expire_time: zero or less shows the buy button, anything else shows the time-limit
        // button, which opens the plane detail panel.
        if (vehicleData.expire_time <= 0L)
        {
            buyButton.gameObject.SetActive(true);
            timeLimitButton.gameObject.SetActive(false);
        }
        else
        {
            buyButton.gameObject.SetActive(false);
            timeLimitButton.gameObject.SetActive(true);
        }
        useButton.gameObject.SetActive(false);

        // The first character of the price string picks the currency. GetMoney's result is indexed
        // as [0] gold, [1] diamond and [2] the third price, matching the order BuyItem receives
        // them below.
        if (shopConfig.Price[0] == 'D')
        {
            priceArea.GetComponent<Image>().overrideSprite = diamondsSprite;
            priceArea.Find("useText").GetComponent<Text>().text = Utility.GetMoney(shopConfig.Price)[1];
        }
        else if (shopConfig.Price[0] == 'G')
        {
            priceArea.GetComponent<Image>().overrideSprite = goldenSprite;
            priceArea.Find("useText").GetComponent<Text>().text = Utility.GetMoney(shopConfig.Price)[0];
        }

        buyButton.onClick.RemoveAllListeners();
        // Replaced on every refresh, so the button always buys the shop entry of the paint
        // currently shown.
        buyButton.onClick.AddListener(() =>
        {
            GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
            if (shopConfig == null)
                return;
            string[] shopPrice = Utility.GetMoney(shopConfig.Price);
            // Buys one unit of the shop entry and sends all three parsed prices.
            BuyItem(shopConfig.ID, 1, shopConfig.Type, int.Parse(shopPrice[0]), int.Parse(shopPrice[1]), int.Parse(shopPrice[2]), default(Protocols.ItemPackage));
        });
    }

    /// <summary>
    /// 刷新确认颜色按钮
    /// </summary>
    /// <param name="id">Identifier.</param>
    void RefreshConfirmButton(string id)
    {
        // Colours can only be confirmed on owned paints; for the empty ID this depends on what
        // IsPaintExist returns for it.
        if (Singleton<PlayerManager>.Instance.IsPaintExist(id))
        {
            confirmColorButton.interactable = true;
        }
        else
        {
            confirmColorButton.interactable = false;
        }
    }

    /// <summary>
    /// 刷新使用按钮
    /// </summary>
    void RefreshUseButton()
    {
        // Example: equipped "" and selected "" shows "in use", disabled. Equipped "A" and selected
        // "" wires OnUseDefaultClick. Selected "B" wires OnUseClick. A null equipped paint with
        // the default selected fails the equality check and falls through to the final else.
        buyButton.gameObject.SetActive(false);
        useButton.gameObject.SetActive(true);
        string equippedPaint = Singleton<PlayerManager>.Instance.GetAircraftInfo(hangarPanel.AircraftId).paint;
        if (equippedPaint == perpetualItemID)
        {
            useButton.transform.Find("useText").GetComponent<Text>().text = StringManager.GetString("使用中");
            useButton.interactable = false;
            return;
        }

        useButton.interactable = true;
        useButton.transform.Find("useText").GetComponent<Text>().text = StringManager.GetString("使用");
        if (perpetualItemID != string.Empty)
        {
            useButton.onClick.RemoveAllListeners();
            useButton.onClick.AddListener(OnUseClick);
        }
        else if (!string.IsNullOrEmpty(equippedPaint))
        {
            useButton.onClick.RemoveAllListeners();
            useButton.onClick.AddListener(OnUseDefaultClick);
        }
        else
        {
            useButton.transform.Find("useText").GetComponent<Text>().text = StringManager.GetString("使用中");
            useButton.interactable = false;
        }
    }

    /// <summary>
    /// 获得当前涂装的颜色
    /// </summary>
    /// <returns>The paint color.</returns>
    string GetPaintColor()
    {
        // Searches VehicleDataList for the current aircraft and returns the current_color of the
        // paint at perpetualItemID's index. It returns an empty string when the aircraft isn't
        // found or the index is past the end of paint_list.
        string colors = string.Empty;
        Google.Protobuf.Collections.RepeatedField<Protocols.VehicleData> vehicles = Singleton<PlayerManager>.Instance.VehicleDataList;
        for (int i = 0; i < vehicles.Count; i++)
        {
            if (hangarPanel.AircraftId != vehicles[i].id)
                continue;
            int paintIndex = Singleton<PlayerManager>.Instance.GetPaintIndex(perpetualItemID);
            if (vehicles[i].paint_list.Count <= paintIndex)
                return colors;
            Protocols.PaintData paintData = vehicles[i].paint_list[paintIndex];
            colors = paintData.current_color;
            return colors;
        }
        return colors;
    }

    /// <summary>
    /// 设置
    /// </summary>
    /// <param name="carId">Car identifier.</param>
    /// <param name="index">Index.</param>
    /// <param name="id">Identifier.</param>
    /// <param name="valIndex">Value index.</param>
    /// <param name="color">Color.</param>
    /// <param name="isWear">If set to <c>true</c> is wear.</param>
    /// <param name="presetColor0">Preset color 0.</param>
    /// <param name="presetColor1">Preset color 1.</param>
    private void SetVehiclePaint(string carId, int index, string id, int valIndex, string color, bool isWear, string presetColor0, string presetColor1)
    {
        // vehicle_index is the aircraft's position from DictionaryVehicle, and paint_index comes
        // from GetPaintIndex, so the server entry is addressed by index as well as by ID.
        Protocols.ReqSetVehiclePaint reqSetVehiclePaint = new Protocols.ReqSetVehiclePaint();
        reqSetVehiclePaint.vehicle_id = carId;
        reqSetVehiclePaint.vehicle_index = index;
        Protocols.PaintData paintData = new Protocols.PaintData();
        paintData.id = id;
        paintData.current_color = color;
        paintData.perset_color0 = presetColor0;
        paintData.perset_color1 = presetColor1;
        reqSetVehiclePaint.paintData = paintData;
        reqSetVehiclePaint.paint_index = valIndex;
        // isWear is passed through to the callback, where it chooses between the "equipped"
        // feedback and the "colour saved or reset" feedback.
        Singleton<PlayerManager>.Instance.RequestAndReceiveMessage<Protocols.ReqSetVehiclePaint, Protocols.AckSetVehiclePaint>(reqSetVehiclePaint, (ack) => OnSetVehiclePaint(ack, isWear), 5f);
    }

    /// <summary>
    /// 设置涂装的返回
    /// </summary>
    void OnSetVehiclePaint(Protocols.AckSetVehiclePaint ack, bool isEquip)
    {
        // On success, the use button is disabled and the sliders are reloaded from the stored
        // colour. Error codes other than Success and InvalidArgument are not handled here.
        if (ack.error_code == Protocols.ItemError.Success)
        {
            if (isEquip)
            {
                ShowEquipped();
            }
            else
            {
                ShowColorSaved();
            }
            useButton.interactable = false;
            // ResetSliders detaches the slider listeners while writing, so the reload doesn't
            // trigger another preview.
            ResetSliders();
        }
        else if (ack.error_code == Protocols.ItemError.InvalidArgument)
        {
            Debug.Log("Set vehicle paint failed");
        }
    }

    /// <summary>
    /// 发送请求协议
    /// </summary>
    /// <param name="id">Identifier.</param>
    /// <param name="count">Count.</param>
    /// <param name="type">Type.</param>
    /// <param name="gold">Gold.</param>
    /// <param name="diamond">Diamond.</param>
    /// <param name="currencyPrice">Currency price.</param>
    /// <param name="itemPackage">Item package.</param>
    private void BuyItem(string id, int count, long type, int gold, int diamond, int currencyPrice, Protocols.ItemPackage itemPackage)
    {
        Protocols.ReqBuyItem reqBuyItem = new Protocols.ReqBuyItem();
        reqBuyItem.shop_id = id;
        reqBuyItem.type = (Protocols.ItemType)type;
        reqBuyItem.gold_price = gold;
        reqBuyItem.diamond_price = diamond;
        reqBuyItem.currency_price = currencyPrice;
        reqBuyItem.num = count;
        reqBuyItem.item_package = itemPackage;
        Singleton<PlayerManager>.Instance.RequestAndReceiveMessage<Protocols.ReqBuyItem, Protocols.AckBuyItem>(reqBuyItem, (ack) => OnBuyItem(ack, id, count, gold, diamond), 5f);
    }

    /// <summary>
    /// 购买的返回
    /// </summary>
    void OnBuyItem(Protocols.AckBuyItem ack, string id, int count, int gold, int diamond)
    {
        if (ack.error_code == Protocols.ItemError.Success)
        {
            UIManager.ShowPopup(PopupType.HintPopup, StringManager.GetString("购买成功"), null, null, false);
            OnPaintBought();
            // Reports the gold price when it is non-zero, otherwise the diamond price.
            GameAnalytics.Buy(id, count, gold != 0 ? gold : diamond);
            previewTransform.GetComponent<AircraftPreview>().AckBuySkin();
        }
        else if (ack.error_code == Protocols.ItemError.LackOfDiamond)
        {
            // Both shortage cases offer a choice popup whose confirm action opens the coin panel
            // set to the missing currency.
            UIManager.ShowPopup(PopupType.ChoosePopup, StringManager.GetString("钻石不足"), () =>
            {
                UIManager.Instance.moneyType = MoneyType.Diamond;
                UIManager.ShowUI(UIInfo.CoinPanel, true);
            }, null, false);
        }
        else if (ack.error_code == Protocols.ItemError.LackOfGold)
        {
            UIManager.ShowPopup(PopupType.ChoosePopup, StringManager.GetString("金币不足"), () =>
            {
                UIManager.Instance.moneyType = MoneyType.Gold;
                UIManager.ShowUI(UIInfo.CoinPanel, true);
            }, null, false);
        }
    }

    /// <summary>
    /// 购买涂装后的处理
    /// </summary>
    void OnPaintBought()
    {
        // Does nothing unless PlayerManager already lists the paint as owned.
        if (!Singleton<PlayerManager>.Instance.IsPaintExist(perpetualItemID))
            return;
        ShowPaint(perpetualItemID);
        GameObject paintItem = savePaint[perpetualItemID];
        ColorTune iconTune = paintItem.transform.Find("Head").GetComponent<ColorTune>();
        iconTune.Satruation = 1f;
        paintItem.transform.Find("close").gameObject.SetActive(false);
        string id = perpetualItemID;
        Toggle paintToggle = paintItem.GetComponent<Toggle>();
        // Turned off before the listeners are swapped, so the old shop handler sees isOn false and
        // makes the item clickable again.
        paintToggle.isOn = false;
        paintToggle.onValueChanged.RemoveAllListeners();
        paintToggle.onValueChanged.AddListener((isOn) => OnBoughtPaintToggled(isOn, id, paintToggle));
        // Setting isOn to its current value raises no event, so this false is a no-op. The true
        // that follows fires OnBoughtPaintToggled, which refreshes the buttons and the text.
        paintToggle.isOn = false;
        paintToggle.isOn = true;
    }

    /// <summary>
    /// 选择刚购买的涂装
    /// </summary>
    void OnBoughtPaintToggled(bool isOn, string id, Toggle paintToggle)
    {
        // Same flow as the owned-paint handler, but keyed by paint ID, and it reads the
        // description from the paint config directly.
        if (!isOn)
        {
            paintToggle.interactable = true;
            return;
        }
        colorSliderParent.gameObject.SetActive(false);
        RefreshConfirmButton(id);
        // Set before RefreshUseButton and ShowPaint, which both read it.
        perpetualItemID = id;
        RefreshUseButton();
        ShowPaint(perpetualItemID);
        paintToggle.interactable = false;
        explainText.text = string.Empty;
        if (perpetualItemID != string.Empty)
        {
            PaintConfig paintConfig = ConfigManager.GetPaintConfig(perpetualItemID);
            explainText.text = paintConfig.Name;
        }
        else
        {
            explainText.text = StringManager.GetString("默认涂装");
        }
    }

    /// <summary>
    /// 偏移
    /// </summary>
    /// <param name="dIndex">D index.</param>
    void ChangePaint(int dIndex)
    {
        // Example: with itemIdList ["", "A", "B"] and "B" selected (index 2), +1 gives 3, which
        // wraps to 0; -1 from index 0 gives -1, which wraps to 2.
        perpetualID = itemIdList.IndexOf(perpetualItemID);
        // The current item is turned off first, so its handler makes it interactable again before
        // the new item's handler runs.
        savePaint[perpetualItemID].GetComponent<Toggle>().isOn = false;
        if (perpetualID + dIndex < 0)
        {
            perpetualID = itemIdList.Count - 1;
        }
        else if (perpetualID + dIndex >= itemIdList.Count)
        {
            perpetualID = 0;
        }
        else
        {
            perpetualID += dIndex;
        }
        string paintId = itemIdList[perpetualID];
        savePaint[paintId].GetComponent<Toggle>().isOn = true;
    }

    /// <summary>
    /// 销毁
    /// </summary>
    void Destroy()
    {
        // The loop sees every child because Unity defers the actual destruction to the end of the
        // frame, so childCount doesn't shrink during the loop.
        for (int i = 0; i < paintItemParent.childCount; i++)
        {
            Destroy(paintItemParent.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// 变换滑动条颜色
    /// </summary>
    public void ChangeSliderColor()
    {
        // Each slider background runs from 0 to full in its own channel while keeping the other
        // two channels at their current values. Example: r=255, g=0, b=0 gives a red-to-magenta R
        // track from (0,0,0) to (1,0,0), a green track from (1,0,0) to (1,1,0), and a blue track
        // from (1,0,0) to (1,0,1).
        Color startFirst = new Color(0f, g_Color / 255f, b_Color / 255f);
        Color endFirst = new Color(1f, g_Color / 255f, b_Color / 255f);
        Color head = new Color(r_Color / 255f, 0f, b_Color / 255f);
        Color tail = new Color(r_Color / 255f, 1f, b_Color / 255f);
        Color starTwo = new Color(r_Color / 255f, g_Color / 255f, 0f);
        Color endTwo = new Color(r_Color / 255f, g_Color / 255f, 1f);

        colorOne.GetComponent<UnityEngine.UI.Gradient>().EffectGradient = new UnityEngine.Gradient()
        {
            colorKeys = new GradientColorKey[]
            {new GradientColorKey(startFirst,0),
             new GradientColorKey(endFirst,1)}
        };

        colorTwo.GetComponent<UnityEngine.UI.Gradient>().EffectGradient = new UnityEngine.Gradient()
        {
            colorKeys = new GradientColorKey[]
            {new GradientColorKey(head,0),
             new GradientColorKey(tail,1)}
        };

        colorThree.GetComponent<UnityEngine.UI.Gradient>().EffectGradient = new UnityEngine.Gradient()
        {
            colorKeys = new GradientColorKey[]
            {new GradientColorKey(starTwo,0),
             new GradientColorKey(endTwo,1)}
        };
    }

    /// <summary>
    /// 将滑动条重置为使用中的颜色
    /// </summary>
    void ResetSliders()
    {
        // Takes the stored colour string if one exists, otherwise the paint's default colour from
        // GetPaint.
        string colorString = Singleton<PlayerManager>.Instance.GetAircraftInfo(hangarPanel.AircraftId).color;
        if (colorString != string.Empty)
        {
            currentColor = Utility.StringToColor(colorString);
        }
        else
        {
            currentColor = GetPaint(perpetualItemID);
        }
        previewColor = currentColor;
        // Listeners are removed while values are written, so the writes don't set the IsChanged
        // flags and trigger a preview in UpdateChild. AddSliderListeners restores them afterwards.
        rValueSlider.onValueChanged.RemoveAllListeners();
        gValueSlider.onValueChanged.RemoveAllListeners();
        bValueSlider.onValueChanged.RemoveAllListeners();
        float value = currentColor.r * 255f;
        rValueSlider.value = value;
        r_Color = value;
        value = currentColor.g * 255f;
        gValueSlider.value = value;
        g_Color = value;
        value = currentColor.b * 255f;
        bValueSlider.value = value;
        b_Color = value;
        ChangeSliderColor();
        AddSliderListeners();
    }

    /// <summary>
    /// 显示涂装
    /// </summary>
    /// <param name="paintId">涂装ID</param>
    void ShowPaint(string paintId)
    {
        bool isOwned = Singleton<PlayerManager>.Instance.IsPaintExist(paintId);
        // Reads the same Head images as presetColorImage01 and presetColorImage02.
        Image presetImage01 = presetToggle01.transform.Find("Head").GetComponent<Image>();
        Image presetImage02 = presetToggle02.transform.Find("Head").GetComponent<Image>();
        // The sliders start at a neutral grey, which is also the fill shown for an unset preset.
        Color sliderColor = new Color(0.5019608f, 0.5019608f, 0.5019608f);

        if (isOwned)
        {
            ItemInteractable(true);
            int vehicleIndex = Singleton<PlayerManager>.Instance.DictionaryVehicle[hangarPanel.AircraftId];
            Protocols.VehicleData vehicle = Singleton<PlayerManager>.Instance.VehicleDataList[vehicleIndex];
            Protocols.PaintData paintData = vehicle.paint_list[Singleton<PlayerManager>.Instance.GetPaintIndex(paintId)];
            // presetColor1 is checked second, so it takes precedence for the sliders. Example:
            // only preset0 set gives sliders at preset0; both set gives preset1; neither set
            // leaves the grey.
            if (!string.IsNullOrEmpty(paintData.perset_color0))
            {
                sliderColor = Utility.StringToColor(paintData.perset_color0);
                presetImage01.color = Utility.StringToColor(paintData.perset_color0);
            }
            else
            {
                presetImage01.color = new Color(0.5019608f, 0.5019608f, 0.5019608f);
            }
            if (!string.IsNullOrEmpty(paintData.perset_color1))
            {
                sliderColor = Utility.StringToColor(paintData.perset_color1);
                presetImage02.color = Utility.StringToColor(paintData.perset_color1);
            }
            else
            {
                presetImage02.color = new Color(0.5019608f, 0.5019608f, 0.5019608f);
            }
        }
        else
        {
            // Unowned paints show grey presets and lock every colour toggle.
            presetImage01.color = new Color(0.5019608f, 0.5019608f, 0.5019608f);
            presetImage02.color = new Color(0.5019608f, 0.5019608f, 0.5019608f);
            ItemInteractable(false);
        }

        // Reads the colour stored for perpetualItemID, so callers must have set it to paintId
        // first. The preview is then painted with that colour, or with none when it is empty.
        string paintColor = GetPaintColor();
        aircraftItem.SetPaint(hangarPanel.AircraftId, paintId, paintColor);
        if (paintColor != string.Empty)
        {
            currentColor = Utility.StringToColor(paintColor);
        }
        else
        {
            // With no stored colour, currentColor falls back to the paint's texture default.
            currentColor = GetPaint(paintId);
        }
        previewColor = currentColor;
        // Seeds the colour that OnConfirmColorClick and SaveColor read, in case the sliders are
        // never moved.
        yuLanColors = previewColor.ToHexStringRGB();
        Debug.Log("Paint color: " + yuLanColors);

        // For an unowned paint the default toggle is turned on with its listener removed, so
        // OnResetColorClick doesn't run, and the swatch scrollbar goes back to 0.
        if (!isOwned)
        {
            defaultToggle.onValueChanged.RemoveAllListeners();
            defaultToggle.isOn = true;
            itemSlider.value = 0f;
        }
        else
        {
            transform.Find("AircraftPreview").GetComponent<AircraftPreview>().GetAircraftItems().PreviewColor(paintColor);
            // Turns on the toggle whose colour matches the stored one, with its listener removed
            // so PreviewPaintColor isn't called again. If nothing matches, the current toggle
            // stays as it is.
            if (colorHexToTog.ContainsKey(paintColor))
            {
                colorHexToTog[paintColor].onValueChanged.RemoveAllListeners();
                colorHexToTog[paintColor].isOn = true;
            }
            else if (paintColor == presetColorImage01.color.ToHexStringRGB())
            {
                presetToggle01.onValueChanged.RemoveAllListeners();
                presetToggle01.isOn = true;
            }
            else if (paintColor == presetColorImage02.color.ToHexStringRGB())
            {
                presetToggle02.onValueChanged.RemoveAllListeners();
                presetToggle02.isOn = true;
            }
        }

        // Restores every listener removed above, on togList and on both preset toggles.
        AddToggleListeners();
        rValueSlider.onValueChanged.RemoveAllListeners();
        gValueSlider.onValueChanged.RemoveAllListeners();
        bValueSlider.onValueChanged.RemoveAllListeners();
        // The sliders show the chosen preset colour (or grey), not the stored paint colour.
        // ResetSliders, called after a successful save, loads the stored colour instead.
        float value = sliderColor.r * 255f;
        rValueSlider.value = value;
        r_Color = value;
        value = sliderColor.g * 255f;
        gValueSlider.value = value;
        g_Color = value;
        value = sliderColor.b * 255f;
        bValueSlider.value = value;
        b_Color = value;
        previewColor = sliderColor;
        ChangeSliderColor();
        AddSliderListeners();
    }

    #region 滑动条监听事件
    /// <summary>
    /// 颜色值变化时预览
    /// </summary>
    /// <param name="value"></param>
    /// <param name="i"></param>
    public void OnValueChanged(float value, int i)
    {
        // The Color indexer maps 0, 1 and 2 to r, g and b. Example: value 255 on index 2 sets b to
        // 1.0 and leaves r and g unchanged.
        previewColor[i] = value / 255f;
        lastPreviewColor = previewColor;
        // yuLanColors always holds the last previewed hex, which is the value SaveColor and
        // OnConfirmColorClick use.
        yuLanColors = lastPreviewColor.ToHexStringRGB();
        Debug.Log("Preview color: " + yuLanColors);
        transform.Find("AircraftPreview").GetComponent<AircraftPreview>().GetAircraftItems().PreviewColor(yuLanColors);
    }
    #endregion

    /// <summary>
    /// 保存颜色
    /// </summary>
    private void OnSaveColorClick()
    {
        // Marks the colour as changed so the success popup says "saved"; the actual request is
        // sent only if the popup is confirmed.
        isColorChanged = true;
        GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
        string content = StringManager.GetString("是否保存当前颜色？");
        UIManager.ShowPopup(PopupType.ChoosePopup, content, SaveColor, null, false);
    }

    /// <summary>
    /// 重置颜色
    /// </summary>
    private void OnResetColorClick()
    {
        // isColorChanged false makes ShowColorSaved report a reset instead of a save.
        isColorChanged = false;
        GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
        string paintColor = GetPaintColor();
        // An unowned paint is only redrawn with its defaults.
        if (!Singleton<PlayerManager>.Instance.IsPaintExist(perpetualItemID))
        {
            ShowPaint(perpetualItemID);
            return;
        }
        // Resetting sends an empty colour string while keeping the current preset images. If no
        // colour is stored, nothing is sent.
        if (paintColor != string.Empty)
        {
            SetVehiclePaint(hangarPanel.AircraftId
                , Singleton<PlayerManager>.Instance.DictionaryVehicle[hangarPanel.AircraftId]
                , perpetualItemID
                , Singleton<PlayerManager>.Instance.GetPaintIndex(perpetualItemID)
                , string.Empty
                , false
                , presetColorImage01.color.ToHexStringRGB()
                , presetColorImage02.color.ToHexStringRGB());
        }
    }

    /// <summary>
    /// 颜色保存成功提示
    /// </summary>
    private void ShowColorSaved()
    {
        string content;
        if (isColorChanged)
        {
            content = StringManager.GetString("颜色保存成功");
        }
        else
        {
            content = StringManager.GetString("颜色已重置");
        }
        UIManager.ShowPopup(PopupType.HintPopup, content, null, null, false);
        // Redraws the current paint so toggles, presets and sliders reflect the new state.
        ShowPaint(perpetualItemID);
    }

    public override void UpdateChild()
    {
        base.UpdateChild();
        // Slider changes are only applied while the slider panel is open; flags raised while it is
        // closed stay pending until it opens.
        if (colorSliderParent.gameObject.activeSelf)
        {
            // Example: a red change applied at t=1.00 and further drags at 1.03 and 1.06 only
            // overwrite r_Color. The first frame at or after 1.10 previews the latest value, then
            // clears the flag.
            if (rIsChanged && Time.time - rBeforeModification >= 0.1f)
            {
                OnValueChanged(r_Color, 0);
                rBeforeModification = Time.time;
                rIsChanged = false;
            }
            if (gIsChanged && Time.time - gBeforeModification >= 0.1f)
            {
                OnValueChanged(g_Color, 1);
                gBeforeModification = Time.time;
                gIsChanged = false;
            }
            if (bIsChanged && Time.time - bBeforeModification >= 0.1f)
            {
                OnValueChanged(b_Color, 2);
                bBeforeModification = Time.time;
                bIsChanged = false;
            }
        }

        // The countdown decreases by Time.timeScale on each UpdateChild call while it is positive;
        // the time-limit label is updated only during that time.
        if (perpetualSubtraction > 0f)
        {
            perpetualSubtraction -= Time.timeScale;
            timeLimitButton.transform.Find("Time/TimeText").GetComponent<Text>().text = string.Format(StringManager.GetString("时限{0}"), Utility.GetTimeStr((long)perpetualSubtraction));
        }
    }

    /// <summary>
    /// 打开飞机详情
    /// </summary>
    private void ShowPlaneDetail()
    {
        // Opens the plane detail panel for the first shop entry of type 2 whose ItemID is this
        // aircraft. If no such entry exists, nothing happens.
        string[] shopIds = ConfigManager.GetShopIds();
        for (int i = 0; i < shopIds.Length; i++)
        {
            ShopConfig shopCg = ConfigManager.GetShopConfig(shopIds[i]);
            if (shopCg.Type != 2L)
                continue;
            if (shopCg.ItemID != hangarPanel.AircraftId)
                continue;
            UIManager.ShowUI(UIInfo.PlaneDetailPanel, true);
            PlaneDetailPanel pla = UIManager.Instance.m_currentController.GetComponent<PlaneDetailPanel>();
            pla.GetShopConfig(shopCg);
            return;
        }
    }

    /// <summary>
    /// 刷新剩余时间
    /// </summary>
    private void RefreshExpireTime()
    {
        // Only usable vehicles with this aircraft's ID are considered. Later matches overwrite
        // earlier ones, and with no match, vehicleData and the countdown keep their previous
        // values.
        Google.Protobuf.Collections.RepeatedField<Protocols.VehicleData> vehicles = Singleton<PlayerManager>.Instance.VehicleDataList;
        for (int i = 0; i < vehicles.Count; i++)
        {
            if (!vehicles[i].usable)
                continue;
            if (vehicles[i].id != hangarPanel.AircraftId)
                continue;
            vehicleData = vehicles[i];
            if (vehicles[i].expire_time != 0L)
            {
                // Both times are divided by 1000 before subtracting. Example: expire_time
                // 1,000,000 and ServerTime 940,000 give 1000 - 940 = 60; a negative result is
                // clamped to 0.
                perpetualSubtraction = vehicles[i].expire_time / 1000L - Singleton<PlayerManager>.Instance.ServerTime / 1000L;
                perpetualSubtraction = perpetualSubtraction <= 0f ? 0f : perpetualSubtraction;
            }
            else
            {
                // A zero expire_time sets the countdown to GlobalData.perpetual.
                perpetualSubtraction = GlobalData.perpetual;
            }
        }
    }

    /// <summary>
    /// 下一个涂装
    /// </summary>
    private void NextPaint()
    {
        ChangePaint(1);
    }
    /// <summary>
    /// 上一个涂装
    /// </summary>
    private void PreviousPaint()
    {
        ChangePaint(-1);
    }
    /// <summary>
    /// 时限按钮
    /// </summary>
    private void OnTimeLimitClick()
    {
        ShowPlaneDetail();
    }

    /// <summary>
    /// 预设颜色一
    /// </summary>
    private void OnPresetToggle01Changed(bool isOn)
    {
        // Turning a preset on records it as current, moves the preview to x -327 and previews its
        // stored colour, which for an owned paint may save it at once. The slider panel is visible
        // exactly while a preset toggle is on.
        Transform aircraftPrevew = transform.Find("AircraftPreview");
        Vector3 position = aircraftPrevew.localPosition;
        if (isOn)
        {
            currentToggle = presetToggle01;
            aircraftPrevew.localPosition = new Vector3(-327f, position.y, position.z);
            Color presetColor = presetColorImage01.color;
            PreviewPaintColor(perpetualItemID, presetColor);
        }
        colorSliderParent.gameObject.SetActive(isOn);
    }
    /// <summary>
    /// 预设颜色二
    /// </summary>
    private void OnPresetToggle02Changed(bool isOn)
    {
        Transform aircraftPrevew = transform.Find("AircraftPreview");
        Vector3 position = aircraftPrevew.localPosition;
        if (isOn)
        {
            currentToggle = presetToggle02;
            aircraftPrevew.localPosition = new Vector3(-327f, position.y, position.z);
            Color presetColor = presetColorImage02.color;
            PreviewPaintColor(perpetualItemID, presetColor);
        }
        colorSliderParent.gameObject.SetActive(isOn);
    }
    /// <summary>
    /// 设定颜色
    /// </summary>
    private void OnConfirmColorClick()
    {
        GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
        // Moves the preview back to x -69 after preset editing.
        previewTransform.localPosition = new Vector3(-69f, previewPosition.y, previewPosition.z);
        if (presetToggle01.isOn)
        {
            // The preset image takes the last slider colour before PreviewPaintColor runs, so the
            // request sends the updated preset as perset_color0 or perset_color1.
            presetColorImage01.color = Utility.StringToColor(yuLanColors);
            colorSliderParent.gameObject.SetActive(false);
        }
        else if (presetToggle02.isOn)
        {
            colorSliderParent.gameObject.SetActive(false);
            presetColorImage02.color = Utility.StringToColor(yuLanColors);
        }
        // Applies the slider colour as the paint colour; when no preset is on, this still
        // previews, and may save, yuLanColors.
        PreviewPaintColor(perpetualItemID, Utility.StringToColor(yuLanColors));
    }

    /// <summary>
    /// R值变化
    /// </summary>
    /// <param name="a">Value.</param>
    private void OnRValueChanged(float a)
    {
        // Only stores the value and recolours the slider tracks; the model preview is applied
        // later by UpdateChild.
        rIsChanged = true;
        r_Color = a;
        ChangeSliderColor();
    }
    /// <summary>
    /// G值变化
    /// </summary>
    /// <param name="aValue">Value.</param>
    private void OnGValueChanged(float aValue)
    {
        gIsChanged = true;
        g_Color = aValue;
        ChangeSliderColor();
    }
    /// <summary>
    /// B值变化
    /// </summary>
    /// <param name="a">Value.</param>
    private void OnBValueChanged(float a)
    {
        bIsChanged = true;
        b_Color = a;
        ChangeSliderColor();
    }
    /// <summary>
    /// 滚动条变化
    /// </summary>
    private void OnItemSliderChanged(float value)
    {
        // Keeps the arrows in step with the swatch scrollbar while the player scrolls.
        RefreshArrows();
    }
    /// <summary>
    /// 使用默认涂装
    /// </summary>
    private void OnUseDefaultClick()
    {
        GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
        // Re-sends the current paint's stored colour and presets with isWear true, which equips
        // the selected paint and shows the "in use" feedback on success.
        SetVehiclePaint(hangarPanel.AircraftId, Singleton<PlayerManager>.Instance.DictionaryVehicle[hangarPanel.AircraftId], perpetualItemID, Singleton<PlayerManager>.Instance.GetPaintIndex(perpetualItemID), GetPaintColor(), true, presetColorImage01.color.ToHexStringRGB(), presetColorImage02.color.ToHexStringRGB());
    }
    /// <summary>
    /// 使用涂装
    /// </summary>
    private void OnUseClick()
    {
        GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
        SetVehiclePaint(hangarPanel.AircraftId, Singleton<PlayerManager>.Instance.DictionaryVehicle[hangarPanel.AircraftId], perpetualItemID, Singleton<PlayerManager>.Instance.GetPaintIndex(perpetualItemID), GetPaintColor(), true, presetColorImage01.color.ToHexStringRGB(), presetColorImage02.color.ToHexStringRGB());
    }
    /// <summary>
    /// 保存预览的颜色
    /// </summary>
    private void SaveColor()
    {
        // Sends the last previewed slider colour with isWear false; the reply shows "saved"
        // because OnSaveColorClick set isColorChanged.
        SetVehiclePaint(hangarPanel.AircraftId, Singleton<PlayerManager>.Instance.DictionaryVehicle[hangarPanel.AircraftId], perpetualItemID, Singleton<PlayerManager>.Instance.GetPaintIndex(perpetualItemID), yuLanColors, false, presetColorImage01.color.ToHexStringRGB(), presetColorImage02.color.ToHexStringRGB());
    }
}
