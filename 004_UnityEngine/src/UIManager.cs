/*
 * Manages a three-layer Unity UI (base, pop and top), whose parent transforms are found by child
 * name in Awake. ShowUI picks a layer by uiType and either reshows a registered panel, loads the
 * prefab synchronously, or loads it in a coroutine. Every route ends in UpdateUIPanel, which
 * instantiates or reactivates the panel, records history and hands over to UpdateNowPage.
 * UpdateNowPage shows or hides controllers, pops the history stack when a recorded screen closes,
 * and raises uiChanged. The static members reach state through Instance, so Awake must have run
 * before any of them is called.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngineExt;
using UnityEngine.Networking;

/// <summary>
/// Instance is assigned in Awake, so if more than one UIManager exists, the one that woke last
/// serves every static call.
/// </summary>
public class UIManager : MonoBehaviour
{
    /// <summary>
    /// Parameterless event raised at the end of UpdateNowPage, after both opens and closes, but not
    /// on its early returns.
    /// </summary>
    public class UIchanged:UnityEvent
    {

    }
    public class LoadingProgress : UnityEvent<float,float>
    {

    }

    public delegate void OnLoadUIItemDelegate(GameObject resItem, object param1);
    public delegate void OnOpenUIDelegate(bool bSuccess, object param);

    [HideInInspector]
    public static UIManager Instance;   //  UIManager
    [HideInInspector]
    public PlanePanelIndex planePanelIndex;
    [HideInInspector]
    public MoneyType moneyType;

    public Canvas canvas;   //  Canvas的组件
    [HideInInspector]
    public Camera UICamera; //  UI摄像机的组件
    public Transform m_StartUpPanel;//  放置打开每个面板时的加载Panel的父对象


    public UIchanged uiChanged = new UIchanged();//UI改变时触发的事件


    private Transform m_tBasePanel;     //  Base面板的父对象
    private Transform m_tPopPanel;      //  Pop面板的父对象
    private Transform m_tTopPanel;      //  Top面板的父对象
    /// <summary>
    /// Keyed by UIPanelData.name. Closing a panel only hides it and leaves its entry here, so
    /// reopening it reactivates the same instance; only DestroyAll clears these dictionaries.
    /// </summary>
    private Dictionary<string, UIControllerBase> m_ActiveUIForBase = new Dictionary<string, UIControllerBase>();//  当前界面重的基层UI
    private Dictionary<string, UIControllerBase> m_ActiveUIForPop = new Dictionary<string, UIControllerBase>();//  当前界面中的弹层UI
    private Dictionary<string, UIControllerBase> m_ActiveUIForTop = new Dictionary<string, UIControllerBase>();//  当前界面中最上层的UI
    /// <summary>
    /// Holds the non-pop screen that was current when a recorded screen opened; UpdateNowPage pops
    /// it when a recorded screen closes.
    /// </summary>
    private Stack<UIControllerBase> m_stkUIHistory = new Stack<UIControllerBase>();         //  存储在pop面板中UI的操作记录

    [HideInInspector]
    public UIControllerBase m_currentController;    //  当前面板的脚本
    [HideInInspector]
    public UIControllerBase m_NoPopcurrentController;    //  没有弹窗面板的脚本
    public LoadingProgress loadingProgress = new LoadingProgress();//  加载进度，用于Progress的播放。

    /// <summary>
    /// The prefab is loaded once and kept; the instance below is reused for every hint.
    /// </summary>
    private GameObject m_HintPopup;//提示弹窗prefab
    private GameObject m_HintPopupInstance;//提示弹窗实例
    private HintPopup m_HintPopupScript;//提示弹窗的脚本
    private GameObject m_LoadingPanel;  //加载面板
    private GameObject m_LoadingPanelForPve;//PVE加载面板
    private GameObject m_LoadingPanelForPvp;//PVP加载面板


    /// <summary>
    /// These child names must exist under this object: Find returns null for a missing child, and
    /// the UICamera and UICanvas lookups would then throw.
    /// </summary>
    private void Awake()
    {
        Instance = this;
        m_StartUpPanel = this.transform.Find("StartUpPanel");
        m_tPopPanel = this.transform.Find("2-PopPanel");
        m_tTopPanel = this.transform.Find("3-TopPanel");
        UICamera = this.transform.Find("UICamera").GetComponent<Camera>();
        canvas = this.transform.Find("UICanvas").GetComponent<Canvas>();
        m_tBasePanel = this.transform.Find("1-BasePanel");
    }

    private void Start()
    {
    }


    /// <summary>
    /// 加载加载面板
    /// </summary>
    public void LoadLoadingPanel()
    {
        // Each loading panel is instantiated at most once under the pop layer, so repeat calls are
        // harmless; Unity's null comparison also treats a destroyed panel as null, so that panel
        // is recreated. ShowLoading relies on this having run.
        if (Instance.m_LoadingPanel == null)
        {
            GameObject go = AssetManager.Load<GameObject>(UIInfo.Loading.path);
            m_LoadingPanel = Instantiate(go);
            m_LoadingPanel.transform.SetParent(Instance.m_tPopPanel, false);
        }

        if (Instance.m_LoadingPanelForPve == null)
        {
            GameObject go = AssetManager.Load<GameObject>(UIInfo.LoadingPve.path);
            m_LoadingPanelForPve = Instantiate(go);
            m_LoadingPanelForPve.transform.SetParent(Instance.m_tPopPanel, false);
        }

        if (Instance.m_LoadingPanelForPvp == null)
        {
            GameObject go = AssetManager.Load<GameObject>(UIInfo.LoadingPvp.path);
            m_LoadingPanelForPvp = Instantiate(go);
            m_LoadingPanelForPvp.transform.SetParent(Instance.m_tPopPanel, false);
        }
    }

    /// <summary>
    /// 显示弹窗
    /// </summary>
    /// <param name="popupType">弹窗预制体</param>
    /// <param name="text">内容</param>
    /// <param name="action">按下按钮后的Action</param>
    /// <param name="refuseAction">拒绝选择后的Action</param>
    /// <param name="ChangeBtnColor">是否需要改button颜色</param>
    public static void ShowPopup(PopupType popupType, string text, Action action = null, Action refuseAction = null, bool ChangeBtnColor = false)
    {
        // Every case opens its panel with immediate set, so the controller is already in
        // m_ActiveUIForPop when the indexer reads it; a deferred load would leave the key missing
        // at that point.
        switch (popupType)
        {
            
            // Inform, single-confirm, dialog and mid popups are the one-button ErrorPopup screen;
            // their callbacks close it.
            case PopupType.ErrorPopup:
            case PopupType.InformPopup:
            case PopupType.SingleConfirmPopup:
            case PopupType.DialogPanel:
            case PopupType.Mid:
                {
                    ShowUI(UIInfo.ErrorPopup,true);
                    ErrorPopup ep = Instance.m_ActiveUIForPop[UIInfo.ErrorPopup.name].GetComponent<ErrorPopup>();
                    ep.GetInfo(text, action);
                    break;
                }
            // Only this group receives refuseAction and ChangeBtnColor; the ErrorPopup group gets
            // just the text and action.
            case PopupType.ChoosePopup:
            case PopupType.Choose:
            case PopupType.Info:
            case PopupType.LearnSkillPopup:
                {
                    ShowUI(UIInfo.ChoosePopup, true);
                    ChoosePopup cp = Instance.m_ActiveUIForPop[UIInfo.ChoosePopup.name].GetComponent<ChoosePopup>();
                    cp.GetInfo(text, action, refuseAction, ChangeBtnColor);

                    break;
                }

            case PopupType.HintPopup:
                {
                    // The hint popup bypasses ShowUI and the layer dictionaries: it is created
                    // under the top layer with its '*' texts resolved and then reused. After
                    // DestroyAll removes top-layer children, the destroyed instance compares equal
                    // to null, so a new one is created here.
                    if (Instance.m_HintPopup == null)
                    {
                        UnityEngine.Object obj = AssetManager.Load(UIInfo.HintPopup.path);
                        Instance.m_HintPopup = obj as GameObject;
                    }
                    if (Instance.m_HintPopupInstance == null)
                    {
                        Instance.m_HintPopupInstance = Instantiate(Instance.m_HintPopup);

                        ReplaceString(Instance.m_HintPopupInstance);
                        Instance.m_HintPopupInstance.transform.SetParent(Instance.m_tTopPanel, false);
                        Instance.m_HintPopupScript = Instance.m_HintPopupInstance.GetComponent<HintPopup>();
                    }
                    Instance.m_HintPopupScript.Hint(text, action);
                    break;
                }
        }
    }

    /// <summary>
    /// 显示不同类型的加载封面
    /// </summary>
    /// <param name="loadingType">加载封面类型</param>
    public static void ShowLoading(LoadingType loadingType)
    {
        // Making the panel the last sibling draws it above the other pop-layer children before it
        // is activated. ReplaceString runs on every show, but texts that are already resolved no
        // longer start with '*' and are left alone.
        switch (loadingType)
        {
            case LoadingType.Loading:
                {
                    ReplaceString(Instance.m_LoadingPanel);
                    Instance.m_LoadingPanel.transform.SetAsLastSibling();
                    Instance.m_LoadingPanel.SetActive(true);
                    break;
                }
            case LoadingType.LoadingForPve:
                {
                    ReplaceString(Instance.m_LoadingPanelForPve);
                    Instance.m_LoadingPanelForPve.transform.SetAsLastSibling();
                    Instance.m_LoadingPanelForPve.SetActive(true);
                    break;
                }
            case LoadingType.LoadingForPvp:
                {
                    ReplaceString(Instance.m_LoadingPanelForPvp);
                    Instance.m_LoadingPanelForPvp.transform.SetAsLastSibling();
                    Instance.m_LoadingPanelForPvp.SetActive(true);
                    break;
                }
        }
    }

    /// <summary>
    /// 打开某个UI界面的实际操作
    /// </summary>
    /// <param name="panelData">UI信息</param>
    /// <param name="immediate">是否马上加载出来</param>
    /// <returns></returns>
    public static Coroutine ShowUI(UIPanelData panelData, bool immediate = false)
    {
        // Returns a Coroutine only on the asynchronous path; every early return and the immediate
        // path return null.
        if (Instance == null)
        {
            Debug.LogError("UIManager is not ready.");
            return null;
        }

        //  已是当前界面, 无需重复打开
        if (Instance.m_currentController != null && panelData.name == Instance.m_currentController.panelInfo.name)
        {
            return null;
        }

        Dictionary<string, UIControllerBase> dicCurrUI = null;

        switch (panelData.uiType)
        {
            case UIType.Base:
                dicCurrUI = Instance.m_ActiveUIForBase;
                break;
            case UIType.Pop:
                dicCurrUI = Instance.m_ActiveUIForPop;
                break;
            case UIType.Top:
                dicCurrUI = Instance.m_ActiveUIForTop;
                break;
            default:
                return null;
        }

        if (dicCurrUI == null)
        {
            Debug.LogError("unknown type.");
            return null;
        }

        // A panel already registered in its layer is reshown from the existing instance, whatever
        // immediate says.
        if (dicCurrUI.ContainsKey(panelData.name))
        {
            Instance.UpdateUIPanel(panelData, dicCurrUI[panelData.name].gameObject);
            return null;
        }

        // The immediate path finishes inside this call, so callers can read the controller right
        // away; the asynchronous path builds the panel only after ShowUI has returned.
        if (immediate)
        {
            UnityEngine.Object obj = AssetManager.Load(panelData.path);
            Instance.UpdateUIPanel(panelData, obj as GameObject);
            return null;
        }
        else
        {
            return Instance.StartCoroutine(LoadUI(panelData));
        }
    }

    /// <summary>
    /// 异步加载某个UI界面的实际操作
    /// </summary>
    /// <param name="panelData">UI信息</param>
    /// <returns></returns>
    static IEnumerator LoadUI(UIPanelData panelData)
    {
        //  加载所需要打开的UI
        AssetRequest ar = AssetManager.LoadAsync(panelData.path);
        // UpdateUIPanel runs only when the coroutine resumes after this request, using whatever
        // ar.asset then holds.
        yield return ar;

        Instance.UpdateUIPanel(panelData, ar.asset as GameObject);
        yield break;
    }

    /// <summary>
    /// 关闭某个UI界面的实际操作
    /// </summary>
    /// <param name="uiData">UI信息</param>
    /// <param name="tweenCallback">显示关闭动画后的回调</param>
    public static void CloseUI(UIPanelData uiData, TweenCallback tweenCallback = null)
    {
        // Closing only hides the panel and restores history through UpdateNowPage; the GameObject
        // and its dictionary entry stay for reuse.
        Instance.UpdateNowPage(uiData, false);
    }

    /// <summary>
    /// 更新面板状态
    /// </summary>
    /// <param name="panelInfo"></param>
    /// <param name="uiObj"></param>
    private void UpdateUIPanel(UIPanelData panelInfo, GameObject uiObj)
    {
        // With a null uiObj nothing is created, but the bookkeeping below and UpdateNowPage still
        // run against the current controller.
        if (null != uiObj)
        {
            Transform parent = null;
            Dictionary<string, UIControllerBase> dicCurrUI = null;

            // A uiType other than Base, Pop or Top leaves parent and dicCurrUI null, so neither
            // branch below creates or shows anything.
            switch (panelInfo.uiType)
            {
                case UIType.Base:
                    {
                        parent = m_tBasePanel;
                        dicCurrUI = m_ActiveUIForBase;
                        break;
                    }
                case UIType.Pop:
                    {
                        parent = m_tPopPanel;
                        dicCurrUI = m_ActiveUIForPop;
                        break;
                    }
                case UIType.Top:
                    {
                        parent = m_tTopPanel;
                        dicCurrUI = m_ActiveUIForTop;
                        break;
                    }
            }

            //  需要记录的界面: 已是当前界面或属于弹层时不做处理, 否则记录没有弹窗的面板
            if (m_currentController != null && panelInfo.bRecord)
            {
                if (panelInfo.name == m_currentController.panelInfo.name)
                {
                    return;
                }
                if (panelInfo.uiType == UIType.Pop)
                {
                    return;
                }
                // A screen shown again under a pop (e.g. a team update under the invite panel) is
                // already the screen beneath it and is not recorded as its own way back.
                if (m_NoPopcurrentController != null && m_NoPopcurrentController.panelInfo.name != panelInfo.name)
                {
                    // Example: A is a recorded base screen and both current and no-pop. Opening
                    // recorded base screen B pushes A, then B becomes current and no-pop. Closing
                    // B pops A, shows A, and makes A current again.
                    m_stkUIHistory.Push(m_NoPopcurrentController);
                }
            }

            //  已在可视UI列表中存在, 无需重新创建物体, 直接显示即可
            if (dicCurrUI != null && dicCurrUI.ContainsKey(panelInfo.name))
            {
                dicCurrUI[panelInfo.name].gameObject.SetActive(true);
                m_currentController = dicCurrUI[panelInfo.name];
            }
            //  此UI界面不存在, 需要Load这个UI然后加入当前列表
            else if (null != parent && dicCurrUI != null)
            {
                // The clone has its '*' texts resolved before it is attached. SetParent with false
                // keeps the prefab's local layout instead of its world position.
                GameObject goUI = UnityEngine.Object.Instantiate(uiObj);
                ReplaceString(goUI);
                goUI.transform.SetParent(parent, false);

                UIControllerBase controller = goUI.GetComponent<UIControllerBase>();
                // Create runs before panelInfo is assigned, so during Create the controller's
                // panelInfo still holds whatever the prefab carried.
                controller.Create();
                controller.panelInfo = panelInfo;

                //  添加到显示的列表中
                if (!dicCurrUI.ContainsKey(panelInfo.name))
                {
                    dicCurrUI.Add(panelInfo.name, controller);
                }

                if (controller != null)
                {
                    m_currentController = controller;
                }
            }
        }

        //记录为当前没有弹窗的面板
        if (m_currentController.panelInfo.uiType != UIType.Pop)
        {
            m_NoPopcurrentController = m_currentController;
        }

        UpdateNowPage(panelInfo);
    }

    /// <summary>
    /// 替换字符串里面的"*"符号以获取实际想要的字符串
    /// </summary>
    /// <param name="go"></param>
    public static void ReplaceString(GameObject go)
    {
        // Passing true also collects Text components on inactive children. For example, "*Title"
        // is replaced by StringManager.GetString("Title"); texts without a leading '*' are
        // unchanged.
        Text[] textArr = go.GetComponentsInChildren<Text>(true);
        foreach (var text in textArr)
        {
            string str = text.text;
            if (str.StartsWith("*"))
            {
                text.text = StringManager.GetString(str.Substring(1));
            }
        }
    }

    /// <summary>
    /// 销毁某UI界面实际操作
    /// </summary>
    /// <param name="uiData"></param>
    /// <param name="obj"></param>
    public void DestroyUI(UIPanelData uiData, GameObject obj)
    {
        // 释放对象
        UnityEngine.Object.Destroy(obj);
    }

    /// <summary>
    /// 销毁所有的UI
    /// </summary>
    public void DestroyAll()
    {
        // Each layer is cleared in two passes: registered controllers are hidden and destroyed,
        // then every remaining child of the layer transform is destroyed. The second pass also
        // catches objects parented there without registration, such as the hint popup or panels
        // moved by SetPanelToPop.
        foreach (KeyValuePair<string, UIControllerBase> cur in m_ActiveUIForBase)
        {
            if (cur.Value == null) continue;
            cur.Value.Hide();
            UnityEngine.Object.Destroy(cur.Value.gameObject);
        }

        foreach (Transform cur in m_tBasePanel)
        {
            UnityEngine.Object.Destroy(cur.gameObject);
        }

        foreach (KeyValuePair<string, UIControllerBase> cur in m_ActiveUIForPop)
        {
            if (cur.Value == null) continue;
            cur.Value.Hide();
            UnityEngine.Object.Destroy(cur.Value.gameObject);
        }

        foreach (Transform cur in m_tPopPanel)
        {
            //  保留加载面板
            if (m_LoadingPanel != null && m_LoadingPanelForPve != null && m_LoadingPanelForPvp != null)
            {
                if (cur == m_LoadingPanel.transform
                    || cur == m_LoadingPanelForPve.transform
                    || cur == m_LoadingPanelForPvp.transform)
                {
                    continue;
                }
            }
            UnityEngine.Object.Destroy(cur.gameObject);
        }

        foreach (KeyValuePair<string, UIControllerBase> cur in m_ActiveUIForTop)
        {
            if (cur.Value == null) continue;
            cur.Value.Hide();
            UnityEngine.Object.Destroy(cur.Value.gameObject);
        }

        foreach (Transform cur in m_tTopPanel)
        {
            UnityEngine.Object.Destroy(cur.gameObject);
        }

        // The dictionaries are cleared after the loops, because removing entries while enumerating
        // a Dictionary throws InvalidOperationException.
        m_ActiveUIForBase.Clear();
        m_ActiveUIForPop.Clear();
        m_ActiveUIForTop.Clear();
        m_stkUIHistory.Clear();
    }

    //  更新当前界面
    private void UpdateNowPage(UIPanelData panelInfo, bool open = true)
    {
        UIControllerBase handle = null;

        if (open)
        {
            // If the screen now current is the one on top of history, the method returns without
            // showing it or raising uiChanged.
            if (m_stkUIHistory.Count > 0)
            {
                if (m_currentController.panelInfo.name == m_stkUIHistory.Peek().panelInfo.name)
                {
                    return;
                }
            }

            // Moving the panel to last sibling draws it above the other panels in its layer. For a
            // recorded open, the screen on top of history, which UpdateUIPanel just pushed, then
            // gets PreHide.
            m_currentController.Show();
            m_currentController.transform.SetAsLastSibling();

            if (m_stkUIHistory.Count > 0 && panelInfo.bRecord)
            {
                m_stkUIHistory.Peek().PreHide(null);
            }
        }
        else
        {
            // An unregistered pop returns early, leaving the current controller unchanged and
            // raising no uiChanged.
            if (panelInfo.uiType == UIType.Pop)
            {
                if (!m_ActiveUIForPop.ContainsKey(panelInfo.name))
                {
                    return;
                }
                m_currentController = m_ActiveUIForPop[panelInfo.name];
            }
            else if (panelInfo != m_currentController?.panelInfo && m_ActiveUIForBase.ContainsKey(panelInfo.name))
            {
                m_currentController = m_ActiveUIForBase[panelInfo.name];
            }

            m_currentController.Hide();

            // A recorded screen restores the screen pushed when it opened; afterwards the current
            // controller falls back to the last non-pop screen, so closing a pop returns focus to
            // the screen beneath it. A screen closed with none beneath is current no more.
            if (m_stkUIHistory.Count > 0 && panelInfo.bRecord)
            {
                handle = m_stkUIHistory.Pop();
                handle.Show();
                handle.transform.SetAsLastSibling();
                m_NoPopcurrentController = handle;
            }

            // Example: closing pop P over screen A leaves A as no-pop and P as current, so A
            // becomes current. Closing A with no history leaves no-pop equal to current, so
            // current becomes null.
            m_currentController = m_NoPopcurrentController != m_currentController ? m_NoPopcurrentController : null;
        }

        uiChanged.Invoke();
    }

    /// <summary>
    /// 设置面板脚本所挂物体的父对象为pop类面板的父对象
    /// </summary>
    /// <param name="tra"></param>
    public static void SetPanelToPop(Transform tra)
    {
        // The move happens in a coroutine on the next frame. The object lands on top of the pop
        // layer but is not registered in m_ActiveUIForPop, so only DestroyAll's child sweep
        // removes it.
        Instance.StartCoroutine(WaitToSetPanelToPop(tra));
    }

    /// <summary>
    /// 等待一帧然后设置面板脚本所挂物体的父对象为pop类面板的父对象
    /// </summary>
    /// <param name="tra"></param>
    /// <returns></returns>
    static IEnumerator WaitToSetPanelToPop(Transform tra)
    {
        yield return null;
        // SetParent with false keeps the object's local layout; SetAsLastSibling then draws it
        // above the other pop-layer children.
        tra.SetParent(UIManager.Instance.m_tPopPanel, false);
        tra.SetAsLastSibling();
        yield break;
    }

    /// <summary>
    /// 获取当前面板
    /// </summary>
    /// <param name="uiData"></param>
    /// <returns></returns>
    public static UIControllerBase GetController(UIPanelData uiData)
    {
        // Only the Base and Pop layers are searched, so a Top panel always yields null.
        Dictionary<string, UIControllerBase> dicCurrUI = null;
        switch (uiData.uiType)
        {
            case UIType.Base:
                {
                    dicCurrUI = Instance.m_ActiveUIForBase;
                    break;
                }
            case UIType.Pop:
                {
                    dicCurrUI = Instance.m_ActiveUIForPop;
                    break;
                }
        }
        if (dicCurrUI != null && dicCurrUI.ContainsKey(uiData.name))
            return dicCurrUI[uiData.name];
        return null;
    }

    /// <summary>
    /// 返回字典(Key:变量名,Value:变量描述)
    /// </summary>
    /// <param name="enumType">传入的enum类型</param>
    /// <returns></returns>
    public static Dictionary<string, string> GetEnumDic(Type enumType)
    {
        // For an enum type, GetFields returns the public members, whose FieldType is the enum
        // itself, plus the value__ field of the underlying integer type, which the IsEnum check
        // filters out. Each member must carry a DescriptionAttribute, otherwise objs[0] throws;
        // for example, a member Gold with Description "coins" gives the entry "Gold" → "coins".
        Dictionary<string, string> dict = new Dictionary<string, string>();
        System.Reflection.FieldInfo[] fields = enumType.GetFields();
        foreach (System.Reflection.FieldInfo item in fields)
        {
            if (item.FieldType.IsEnum)
            {
                object[] objs = item.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
                System.ComponentModel.DescriptionAttribute des = (System.ComponentModel.DescriptionAttribute)objs[0];
                dict.Add(item.Name, des.Description);
            }
        }
        return dict;
    }
    /// <summary>
    /// 特定时间后执行方法,for example:StartCoroutine(ThisIsAPublicHelper.DelayToInvokeDo(()=>{input of function;},SecondsWaitingForInvokes.SendPlayerRPC)) ;
    /// </summary>
    /// <param name="action">方法</param>
    /// <param name="delaySeconds">等待几秒</param>
    /// <returns></returns>
    public static IEnumerator DelayToInvokeDo(Action action,float delaySeconds)
    {
        // WaitForSeconds counts scaled time, so with Time.timeScale at 0 the action never runs.
        // The iterator does nothing unless it is passed to StartCoroutine.
        yield return new WaitForSeconds(delaySeconds);
        action();
    }
}
