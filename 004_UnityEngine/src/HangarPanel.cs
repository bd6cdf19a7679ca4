/*
 * Runs the hangar screen. Create looks up the widgets once; each Show rebuilds the list of usable
 * aircraft from the player's vehicle data, then shows the active vehicle's name, description, 3D
 * preview, stats and remaining rental time. Changing aircraft, with the arrow buttons or the
 * pop-up list, sends a select request to the server. The success acknowledgement, or
 * PlayerManager's vehicle-data event, then reloads the view from the server's vehicle_id. The
 * methods share HangarIdList, the parallel leftTime lists and two flags: needReloadPlane and
 * switchOffset are set just before ShowPlaneProperty runs, and it reads them.
 */
using DG.Tweening;
using Google.Protobuf.Collections;
using Protocols;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A UI controller whose base class calls Create once, Show/Hide on each open and close, and
/// UpdateChild every frame while it is active.
/// </summary>
public class HangarPanel : UIControllerBase
{
    private Text LevelText;
    private Text CountDownText;
    private Text FlightNameText;
    private Button RefreshBtn;
    private Image FlightDescImage;
    private Transform FlightDescTrans;
    private Transform TitleTrans;
    private Button HangarBtn;
    private Button SelectBtn;
    private Transform NewTipTrans;
    private Transform SelectPanelTrans;
    private Toggle AircraftToggle;
    private Toggle VisibilityToggle;
    private Toggle WeapearToggle;
    private Toggle CircleLocusToggle;
    private Toggle PaintToggle;
    private Transform AircraftContentTrans;
    private Transform PaintContentTrans;
    private GameObject HangarItemObj;
    private Text FlightDescText;
    private Transform TipTrans;
    private Button TipBtn;
    private Button NextBtn;
    private Button PrevBtn;
    /// <summary>
    /// Holds at most one entry: the seconds left on the displayed vehicle, copied from leftTimeList
    /// by RefreshTime and counted down by UpdateCountDown.
    /// </summary>
    private List<float> TimeList = new List<float>();
    private GameObject PropertyObj;
    private GameObject PropertyInstance;
    /// <summary>
    /// Distinct ids of usable vehicles, in VehicleDataList order. The arrow buttons wrap around
    /// this list, and the aircraft pop-up is built from it.
    /// </summary>
    private List<string> HangarIdList = new List<string>();
    private GameObject LockDescObj;
    public string m_aircraftId;
    /// <summary>
    /// Set from the raw VehicleDataList index in RefreshAircraftList, but SwitchAircraft recomputes
    /// it as a HangarIdList index before using it.
    /// </summary>
    private int SelectIndex;
    private int AttrLevel;
    private AircraftConfig aircraftConfig;
    private AircraftAttrConfig aircraftAttrConfig;
    private string[] m_Array;
    private AircraftPreview aircraftPreview;
    /// <summary>
    /// When true, the next ShowPlaneProperty reloads the 3D preview and then clears the flag.
    /// Callers set it just before calling.
    /// </summary>
    private bool needReloadPlane;
    private AircraftSkin m_aircraftSkin;
    /// <summary>
    /// Passed to the preview loader: ±1 from the arrows, the list distance between old and new
    /// vehicle on a data change, and 0 on a full refresh or when the aircraft list is opened.
    /// </summary>
    private int switchOffset;
    private Dictionary<int, string> m_part = new Dictionary<int, string>();
    /// <summary>
    /// Exposed through DicPartCountDown and cleared at the start of every RefreshData.
    /// </summary>
    private Dictionary<string, float> m_partCountDown = new Dictionary<string, float>();
    /// <summary>
    /// Parallel to leftTimeIdList, so the same index refers to the same vehicle. Each entry is
    /// seconds remaining, or GlobalData.perpetual for vehicles with no expiry.
    /// </summary>
    private List<float> leftTimeList = new List<float>();
    private List<string> leftTimeIdList = new List<string>();
    private bool isFirst;
    private bool waiyanOrYanjing;
    /// <summary>
    /// Pool of list items shared by the aircraft and paint lists. It only grows, and surplus items
    /// are deactivated rather than destroyed.
    /// </summary>
    private List<GameObject> HangarPanelContentList = new List<GameObject>();
    /// <summary>
    /// The tab last switched on. OnSelectBtnClick reopens it.
    /// </summary>
    private Toggle currentToggle;
    private GameObject homeMapObj;
    /// <summary>
    /// World y of the title at creation, before it is pushed away, so Show can animate it back.
    /// </summary>
    private float titleY;

    public string AircraftId
    {
        get
        {
            return m_aircraftId;
        }
    }

    public Dictionary<int, string> Part
    {
        get
        {
            return m_part;
        }
    }

    public AircraftSkin AircraftSkin
    {
        get
        {
            return m_aircraftSkin;
        }
    }

    public Dictionary<string, float> DicPartCountDown
    {
        get
        {
            return m_partCountDown;
        }
    }

    /// <summary>
    /// Resolves every child widget and prefab once, wires the listeners, then moves the title out
    /// to -34 so the first Show can animate it in.
    /// </summary>
    public override void Create()
    {
        base.Create();
        homeMapObj = SingletonTemplate<MySceneManager>.Instance.m_homeMap;
        LevelText = transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(77970)).GetComponent<Text>();
        FlightDescImage = transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(78034)).GetComponent<Image>();
        FlightNameText = transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(78108)).GetComponent<Text>();
        TipTrans = transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(78164));
        TitleTrans = transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(78188));
        HangarBtn = TitleTrans.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(78210)).GetComponent<Button>();
        // Opens the paint panel over this one.
        HangarBtn.onClick.AddListener(() =>
        {
            UIManager.ShowUI(UIInfo.PlanePaintPanel, true);
            GameMain.PlaySound(GlobalVar.AudioId.Appear, false);
        });
        RefreshBtn = transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(78230)).GetComponent<Button>();
        NextBtn = transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(78284)).GetComponent<Button>();
        PrevBtn = transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(78394)).GetComponent<Button>();
        FlightDescTrans = transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(78502));
        CountDownText = transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(78604)).GetComponent<Text>();
        aircraftPreview = transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(78702)).GetComponent<AircraftPreview>();
        PropertyObj = UnityEngineExt.AssetManager.Load(ResourcePath.UIItemPath + VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(71516)) as GameObject;
        LockDescObj = UnityEngineExt.AssetManager.Load(ResourcePath.UIItemPath + VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(78794)) as GameObject;
        SelectBtn = transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(78838)).GetComponent<Button>();
        NewTipTrans = SelectBtn.transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(75276));
        SelectPanelTrans = transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(78910));
        AircraftToggle = SelectPanelTrans.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(78940)).GetComponent<Toggle>();
        VisibilityToggle = SelectPanelTrans.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(78994)).GetComponent<Toggle>();
        WeapearToggle = SelectPanelTrans.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(79044)).GetComponent<Toggle>();
        CircleLocusToggle = SelectPanelTrans.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(79094)).GetComponent<Toggle>();
        PaintToggle = SelectPanelTrans.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(79144)).GetComponent<Toggle>();
        AircraftContentTrans = SelectPanelTrans.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(79202));
        PaintContentTrans = SelectPanelTrans.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(79282));
        FlightDescText = transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(79356)).GetComponent<Text>();
        HangarItemObj = UnityEngineExt.AssetManager.Load(ResourcePath.UIItemPath + VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(79410)) as GameObject;
        UIManager.SetPanelToPop(SelectPanelTrans);
        AddListeners();
        // Must be read before PanelTitleAnimation moves the title, otherwise Show would animate
        // back to the hidden position.
        titleY = TitleTrans.transform.position.y;
        Utility.PanelTitleAnimation(TitleTrans, -34f, false);
    }

    /// <summary>
    /// Called once from Create. Adding these again would make each click fire twice.
    /// </summary>
    private void AddListeners()
    {
        NextBtn.onClick.AddListener(() => SwitchAircraft(1));
        PrevBtn.onClick.AddListener(() => SwitchAircraft(-1));
        TipTrans.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(60696)).GetComponent<Button>().onClick.AddListener(() =>
        {
            TipTrans.gameObject.SetActive(false);
        });
        AircraftToggle.onValueChanged.AddListener(OnAircraftToggle);
        PaintToggle.onValueChanged.AddListener(OnPaintToggle);
        SelectBtn.onClick.AddListener(OnSelectBtnClick);
        // Clicking the pop-up's own Button hides it again.
        SelectPanelTrans.GetComponent<Button>().onClick.AddListener(() =>
        {
            GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
            SelectPanelTrans.gameObject.SetActive(false);
        });
    }

    /// <summary>
    /// Shows the marker on the select button while the stored preference equals a fixed value.
    /// OnSelectBtnClick overwrites that value, which hides it.
    /// </summary>
    private void RefreshNewTip()
    {
        if (PlayerPrefData.NewPaintOrAircraft2 == VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(67122))
        {
            NewTipTrans.gameObject.SetActive(true);
        }
        else
        {
            NewTipTrans.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Order matters: RefreshData sets m_aircraftId to the active vehicle and, through
    /// ShowPlaneProperty, creates PropertyInstance, which the tween below needs.
    /// </summary>
    public override void Show()
    {
        base.Show();
        Utility.PanelTitleAnimation(TitleTrans, titleY, true);
        if (homeMapObj)
        {
            homeMapObj.SetActive(true);
            RenderSettings.fog = true;
        }
        RefreshNewTip();
        NextBtn.interactable = true;
        PrevBtn.interactable = true;
        RefreshData();
        RefreshTime();
        // Added on every Show and removed in Hide, so data events reach the panel only while it is
        // visible.
        Singleton<PlayerManager>.Instance.onVehicleDataChanged.AddListener(OnVehicleDataChanged);
        // Coming from the main panel, the stats block slides in from x=300 and the camera glides
        // to the hangar spot; from anywhere else the camera jumps there.
        if (GlobalData.windowType == WindowType.MainPanel)
        {
            PropertyInstance.transform.parent.parent.DOMoveX(300f, 0.8f, false).From();
            Camera.main.transform.DOMove(new Vector3(-1839f, 142f, 2582f), 1f, false);
        }
        else
        {
            Camera.main.transform.position = new Vector3(-1839f, 142f, 2582f);
        }
        // Recorded last, so the next Show still sees the window the player came from.
        GlobalData.windowType = WindowType.HangarPanel;
    }

    /// <summary>
    /// Moves the title back out, and turns off the home map and fog unless the current controller
    /// is the main panel or the paint panel, which keep the scene visible.
    /// </summary>
    public override void Hide()
    {
        Utility.PanelTitleAnimation(TitleTrans, -34f, false);
        if (UIManager.Instance.m_currentController.panelInfo != UIInfo.MainPanel
            && UIManager.Instance.m_currentController.panelInfo != UIInfo.PlanePaintPanel)
        {
            if (homeMapObj)
            {
                homeMapObj.SetActive(false);
                RenderSettings.fog = false;
            }
        }
        Singleton<PlayerManager>.Instance.onVehicleDataChanged.RemoveListener(OnVehicleDataChanged);
        // Read by ShowPlaneProperty to decide whether to refresh the countdown.
        UIManager.Instance.planePanelIndex = PlanePanelIndex.Hangar;
        base.Hide();
    }

    public override void UpdateChild()
    {
        base.UpdateChild();
        UpdateCountDown();
    }

    /// <summary>
    /// Every entry still above zero loses Time.deltaTime each frame. Subtraction stops after
    /// crossing zero, so an expired value rests just below it.
    /// </summary>
    private void UpdateCountDown()
    {
        for (int i = 0; i < leftTimeList.Count; i++)
        {
            if (leftTimeList[i] > 0f)
            {
                leftTimeList[i] -= Time.deltaTime;
            }
        }
        // Since a float is copied into TimeList, this copy and its source in leftTimeList are both
        // decremented and stay in step.
        for (int i = 0; i < TimeList.Count; i++)
        {
            if (TimeList[i] > 0f)
            {
                TimeList[i] -= Time.deltaTime;
            }
            // Positive shows the formatted remaining time; a value at or below zero but above
            // perpetual shows the expired text; exactly perpetual hides the countdown. An empty
            // TimeList leaves the text as it was.
            if (TimeList[i] > 0f)
            {
                CountDownText.transform.parent.gameObject.SetActive(true);
                CountDownText.text = string.Format(StringManager.GetString(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(79452)), Utility.GetTimeStr((long)TimeList[i]));
            }
            else if (TimeList[i] > GlobalData.perpetual)
            {
                CountDownText.transform.parent.gameObject.SetActive(true);
                CountDownText.text = StringManager.GetString(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(79486));
            }
            else if (TimeList[i] == GlobalData.perpetual)
            {
                CountDownText.transform.parent.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Rebuilds the id list, then computes switchOffset before m_aircraftId is overwritten. With
    /// the old aircraft at index 1 and the new one at index 4 the offset is 3; an id missing from
    /// the list counts as index -1.
    /// </summary>
    private void OnVehicleDataChanged()
    {
        RefreshAircraftList();
        string vehicleId = Singleton<PlayerManager>.Instance.PlayerInfo.vehicle_id;
        switchOffset = Math.Abs(HangarIdList.IndexOf(vehicleId) - HangarIdList.IndexOf(m_aircraftId));
        needReloadPlane = true;
        m_aircraftId = vehicleId;
        ShowPlaneProperty();
    }

    /// <summary>
    /// Grows the pool to at least one item per aircraft so ShowAircraftItems can index it. The
    /// selector code is then mapped to a star filter: -1 shows all, 1 shows star 2, 2 shows star 1,
    /// 3 shows star 3. Any other code shows nothing new. OnAircraftToggle passes -1.
    /// </summary>
    private void ShowSelectContent(int SelectIndex)
    {
        while (HangarPanelContentList.Count < HangarIdList.Count)
        {
            GameObject Obj = UnityEngine.Object.Instantiate<GameObject>(HangarItemObj);
            HangarPanelContentList.Add(Obj);
        }

        if (SelectIndex == -1)
        {
            ShowAircraftItems(-1);
        }
        if (SelectIndex == 1)
        {
            ShowAircraftItems(2);
        }
        else if (SelectIndex == 2)
        {
            ShowAircraftItems(1);
        }
        if (SelectIndex == 3)
        {
            ShowAircraftItems(3);
        }
    }

    /// <summary>
    /// Fills pool items in list order with the aircraft that match the star filter. index counts
    /// only shown aircraft, so they pack to the front, and everything after them is hidden.
    /// </summary>
    private void ShowAircraftItems(int star)
    {
        PaintContentTrans.parent.parent.gameObject.SetActive(false);
        AircraftContentTrans.parent.parent.gameObject.SetActive(true);
        switchOffset = 0;
        int index = 0;
        for (int i = 0; i < HangarIdList.Count; i++)
        {
            AircraftConfig config = ConfigManager.GetAircraftConfig(HangarIdList[i]);
            bool isShow = config.Star == star;
            if (star == -1)
            {
                isShow = true;
            }
            if (!isShow)
            {
                continue;
            }

            GameObject item = HangarPanelContentList[index];
            item.transform.SetParent(AircraftContentTrans, false);
            item.SetActive(true);
            item.transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(79528)).GetComponent<Text>().text = config.ShowName;
            item.transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(79556)).gameObject.SetActive(false);
            item.transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(77904)).GetComponent<Image>().overrideSprite = UnityEngineExt.AtlasManager.LoadSprite(config.Icon);
            Button button = item.GetComponent<Button>();
            // Pooled items are reused across calls and by the paint list. Without clearing, one
            // click would run every earlier handler.
            button.onClick.RemoveAllListeners();
            button.onClick.AddListener(() =>
            {
                // Set before the request. RequestSelectVehicle returns early if this id is already
                // the active vehicle, and a success reply replaces it with the server's id anyway.
                m_aircraftId = config.ID;
                RequestSelectVehicle(config.ID, Singleton<PlayerManager>.Instance.DictionaryVehicle[config.ID]);
                SelectPanelTrans.gameObject.SetActive(false);
                GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
            });
            index++;
        }

        for (int i = index; i < HangarPanelContentList.Count; i++)
        {
            HangarPanelContentList[i].SetActive(false);
        }
    }

    /// <summary>
    /// Gathers distinct, non-empty paint ids across usable vehicles, in first-seen order, and shows
    /// one pool item per paint.
    /// </summary>
    private void ShowPaintItems()
    {
        PaintContentTrans.parent.parent.gameObject.SetActive(true);
        AircraftContentTrans.parent.parent.gameObject.SetActive(false);
        List<string> paintIdList = new List<string>();
        RepeatedField<VehicleData> vehicleDataList = Singleton<PlayerManager>.Instance.VehicleDataList;
        for (int i = 0; i < vehicleDataList.Count; i++)
        {
            if (!vehicleDataList[i].usable)
            {
                continue;
            }
            RepeatedField<PaintData> paintList = vehicleDataList[i].paint_list;
            for (int j = 0; j < paintList.Count; j++)
            {
                if (string.IsNullOrEmpty(paintList[j].id) || paintIdList.Contains(paintList[j].id))
                {
                    continue;
                }
                paintIdList.Add(paintList[j].id);
            }
        }

        while (HangarPanelContentList.Count < paintIdList.Count)
        {
            GameObject Obj = UnityEngine.Object.Instantiate<GameObject>(HangarItemObj);
            HangarPanelContentList.Add(Obj);
        }

        for (int i = 0; i < paintIdList.Count; i++)
        {
            // The aircraft id is the part of the paint id before the last underscore, so "ab_c_2"
            // gives "ab_c". An id with no underscore makes LastIndexOf return -1, and Substring
            // throws.
            AircraftConfig air = ConfigManager.GetAircraftConfig(paintIdList[i].Substring(0, paintIdList[i].LastIndexOf('_')));
            PaintConfig pai = ConfigManager.GetPaintConfig(paintIdList[i]);
            GameObject item = HangarPanelContentList[i];
            item.SetActive(true);
            item.transform.SetParent(PaintContentTrans, false);
            item.transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(79528)).GetComponent<Text>().text = air.ShowName;
            item.transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(79556)).gameObject.SetActive(true);
            item.transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(79556)).GetComponent<Text>().text = pai.Name;
            item.transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(77904)).GetComponent<Image>().overrideSprite = UnityEngineExt.AtlasManager.LoadSprite(pai.Icon);
            // Paint items get no click action. This clears any handler an earlier aircraft list
            // left on the reused item.
            item.GetComponent<Button>().onClick.RemoveAllListeners();
        }

        for (int i = paintIdList.Count; i < HangarPanelContentList.Count; i++)
        {
            HangarPanelContentList[i].SetActive(false);
        }
    }

    /// <summary>
    /// Fills the panel for m_aircraftId. The description is only the colored special text when desc
    /// is empty, only desc when special is empty, and otherwise both joined by a separator.
    /// </summary>
    private void ShowPlaneProperty()
    {
        aircraftConfig = ConfigManager.GetAircraftConfig(m_aircraftId);
        LevelText.text = VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(79578) + AttrLevel.ToString();
        FlightNameText.text = aircraftConfig.ShowName;
        string desc = aircraftConfig.Desc;
        string special = aircraftConfig.Special;
        if (string.IsNullOrEmpty(desc))
        {
            FlightDescText.text = Utility.ColorText(Palette.Cyan_AircraftSpecial, aircraftConfig.Special);
        }
        else if (string.IsNullOrEmpty(special))
        {
            FlightDescText.text = aircraftConfig.Desc;
        }
        else
        {
            FlightDescText.text = aircraftConfig.Desc + VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(9500) + Utility.ColorText(Palette.Cyan_AircraftSpecial, aircraftConfig.Special);
        }
        FlightDescImage.transform.gameObject.SetActive(false);

        // The preview reloads only when a caller has requested it, and the skin is captured from
        // the newly loaded model.
        if (aircraftPreview && needReloadPlane)
        {
            aircraftPreview.Load(m_aircraftId, switchOffset, true, true);
            m_aircraftSkin = aircraftPreview.GetAircraftItems();
            needReloadPlane = false;
        }

        // The stats block is created once, lazily, under a fixed child, then reused and
        // reactivated.
        if (PropertyInstance == null)
        {
            PropertyInstance = UnityEngine.Object.Instantiate<GameObject>(PropertyObj);
            UIManager.ReplaceString(PropertyInstance);
            PropertyInstance.transform.SetParent(transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(79588)), false);
        }
        else
        {
            PropertyInstance.SetActive(true);
        }

        // Two attribute rows are looked up by id plus suffix: the current level and a fixed second
        // key. Both go to the stats component.
        aircraftAttrConfig = ConfigManager.GetAircraftAttrConfig(m_aircraftId + VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(79674) + AttrLevel);
        PropertyComponet propertyComponet = PropertyInstance.GetComponent<PropertyComponet>();
        propertyComponet.Init(aircraftAttrConfig, ConfigManager.GetAircraftAttrConfig(m_aircraftId + VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(71624)));

        if (UIManager.Instance.planePanelIndex == PlanePanelIndex.Hangar)
        {
            RefreshTime();
        }
    }

    /// <summary>
    /// Fills TimeList only when the displayed aircraft is the player's active vehicle and it has an
    /// entry in leftTimeIdList. Otherwise the list stays empty and no countdown updates.
    /// </summary>
    private void RefreshTime()
    {
        TimeList.Clear();
        if (Singleton<PlayerManager>.Instance.PlayerInfo.vehicle_id == m_aircraftId)
        {
            int index = leftTimeIdList.IndexOf(m_aircraftId);
            if (index >= 0)
            {
                TimeList.Add(leftTimeList[index]);
            }
        }
    }

    /// <summary>
    /// Runs on a successful select. If the panel is active, the description block's fade restarts
    /// from full opacity to 0 over 2 s. The view then reloads from the server's vehicle_id, not
    /// from the requested id.
    /// </summary>
    private void OnSelectVehicleSuccess()
    {
        if (gameObject.activeSelf)
        {
            CanvasGroup canvasGroup = FlightDescTrans.GetComponent<CanvasGroup>();
            canvasGroup.DORestart(false);
            canvasGroup.alpha = 1f;
            canvasGroup.DOFade(0f, 2f).SetEase(Ease.InExpo);
        }
        m_aircraftId = Singleton<PlayerManager>.Instance.PlayerInfo.vehicle_id;
        needReloadPlane = true;
        ShowPlaneProperty();
        RefreshBtn.enabled = false;
    }

    /// <summary>
    /// A full reset used by Show: clears part countdowns, rebuilds the lists and reloads the active
    /// vehicle with no switch offset.
    /// </summary>
    private void RefreshData()
    {
        m_partCountDown.Clear();
        RefreshAircraftList();
        m_aircraftId = Singleton<PlayerManager>.Instance.PlayerInfo.vehicle_id;
        needReloadPlane = true;
        switchOffset = 0;
        ShowPlaneProperty();
    }

    /// <summary>
    /// Rebuilds HangarIdList and the parallel time lists from usable vehicles only.
    /// </summary>
    private void RefreshAircraftList()
    {
        HangarIdList.Clear();
        leftTimeList.Clear();
        leftTimeIdList.Clear();
        RepeatedField<VehicleData> vehicleDataList = Singleton<PlayerManager>.Instance.VehicleDataList;
        for (int i = 0; i < vehicleDataList.Count; i++)
        {
            if (!vehicleDataList[i].usable)
            {
                continue;
            }
            string id = vehicleDataList[i].id;
            long leftTime;
            if (vehicleDataList[i].expire_time != 0L)
            {
                // Both times are in milliseconds and each is integer-divided to seconds before
                // subtracting. For example, 125500 and 100900 give 125 - 100 = 25 seconds.
                leftTime = vehicleDataList[i].expire_time / 1000L - Singleton<PlayerManager>.Instance.ServerTime / 1000L;
            }
            else
            {
                leftTime = GlobalData.perpetual;
            }
            leftTimeList.Add((float)leftTime);
            leftTimeIdList.Add(id);
            if (!HangarIdList.Contains(id))
            {
                HangarIdList.Add(id);
            }
            if (m_aircraftId == id)
            {
                SelectIndex = i;
            }
        }

        // The arrow buttons appear only when there is more than one aircraft to cycle through.
        if (HangarIdList.Count > 1)
        {
            NextBtn.gameObject.SetActive(true);
            PrevBtn.gameObject.SetActive(true);
        }
        else
        {
            NextBtn.gameObject.SetActive(false);
            PrevBtn.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Moves one step through HangarIdList and wraps at both ends. With 3 aircraft, index 0 and
    /// offset -1 gives 2, and index 2 and offset +1 gives 0. If m_aircraftId is not in the list, +1
    /// selects index 0 and -1 selects the last.
    /// </summary>
    private void SwitchAircraft(int offset)
    {
        switchOffset = offset;
        isFirst = true;
        SelectIndex = HangarIdList.IndexOf(m_aircraftId);
        if (SelectIndex + offset < 0)
        {
            SelectIndex = HangarIdList.Count - 1;
        }
        else if (SelectIndex + offset >= HangarIdList.Count)
        {
            SelectIndex = 0;
        }
        else
        {
            SelectIndex += offset;
        }
        needReloadPlane = true;
        string aircraftId = HangarIdList[SelectIndex];
        // The arrows stay locked until the coroutine re-enables them, so rapid clicks can't queue
        // several requests.
        NextBtn.interactable = false;
        PrevBtn.interactable = false;
        StartCoroutine(SwitchAircraftCoroutine(aircraftId));
        GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
    }

    /// <summary>
    /// Waits 0.1 s, sends the select request, then unlocks the arrows after 0.8 s whether or not
    /// the reply has arrived.
    /// </summary>
    private IEnumerator SwitchAircraftCoroutine(string aircraftId)
    {
        yield return new WaitForSeconds(0.1f);
        RequestSelectVehicle(aircraftId, Singleton<PlayerManager>.Instance.DictionaryVehicle[aircraftId]);
        yield return new WaitForSeconds(0.8f);
        NextBtn.interactable = true;
        PrevBtn.interactable = true;
    }

    /// <summary>
    /// Returns without sending anything when the aircraft is already active, so no reply comes back
    /// and the view does not reload. Otherwise it sends the request with a 5 s timeout argument.
    /// </summary>
    private void RequestSelectVehicle(string aircraftId, int vehicleIndex)
    {
        if (aircraftId == Singleton<PlayerManager>.Instance.PlayerInfo.vehicle_id)
        {
            return;
        }
        ReqSelectVehicle req = new ReqSelectVehicle();
        req.vehicle_id = aircraftId;
        req.vehicle_index = vehicleIndex;
        Singleton<PlayerManager>.Instance.RequestAndReceiveMessage<ReqSelectVehicle, AckSelectVehicle>(req, OnSelectVehicleAck, 5f);
    }

    private void OnSelectVehicleAck(AckSelectVehicle ack)
    {
        // Only Success changes the shown aircraft; every other code leaves the panel as it was.
        switch (ack.error_code)
        {
            case ItemError.Success:
                OnSelectVehicleSuccess();
                break;
            case ItemError.InvalidID:
                Debug.Log(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(75756));
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// The active tab's label fades to full opacity and rebuilds the unfiltered aircraft list; the
    /// inactive label fades to half.
    /// </summary>
    private void OnAircraftToggle(bool isOn)
    {
        Text label = AircraftToggle.transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(64568)).GetComponent<Text>();
        if (isOn)
        {
            GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
            label.DOFade(1f, 0.2f);
            ShowSelectContent(-1);
            currentToggle = AircraftToggle;
        }
        else
        {
            label.DOFade(0.5f, 0.2f);
        }
    }

    /// <summary>
    /// Same pattern as the aircraft tab, but it lists paints.
    /// </summary>
    private void OnPaintToggle(bool isOn)
    {
        Text label = PaintToggle.transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(64568)).GetComponent<Text>();
        if (isOn)
        {
            GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
            label.DOFade(1f, 0.2f);
            ShowPaintItems();
            currentToggle = PaintToggle;
        }
        else
        {
            label.DOFade(0.5f, 0.2f);
        }
    }

    /// <summary>
    /// Clears both stored "new" markers, opens the pop-up, and reselects the last tab.
    /// </summary>
    private void OnSelectBtnClick()
    {
        GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
        PlayerPrefData.NewPaintOrAircraft2 = VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(67134);
        PlayerPrefData.NewPaintOrAircraft1 = VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(67134);
        RefreshNewTip();
        SelectPanelTrans.gameObject.SetActive(true);
        if (currentToggle != null)
        {
            // Turning the toggle off and on makes its onValueChanged fire even when it was already
            // on, so the list is rebuilt from current data.
            currentToggle.isOn = false;
            currentToggle.isOn = true;
        }
        else
        {
            AircraftToggle.isOn = false;
            AircraftToggle.isOn = true;
        }
    }
}
