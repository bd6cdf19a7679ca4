/*
 * Runs a two-view character creation panel: an aircraft view and a name-and-avatar view, switched
 * by setting each view's CanvasGroup alpha and blocksRaycasts. Create looks up the child nodes,
 * places a preview object under the anchor, builds the aircraft and avatar toggles and wires the
 * buttons. Show then clears the register popup, disables confirm and prefills the name. The input
 * listener and the toggle listeners keep userName, planID and avatarID current. BeginCreate reads
 * all three into a ReqCreateRole. Create must run before Show, because Show uses the fields that
 * Create fills.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using static GlobalVar;
using Protocols;
using DG.Tweening;
using System;
using UnityEngineExt;

public partial class CreatRolePanel : UIControllerBase
{
    #region UI变量

    private Transform _aircraftGroup;                      //飞机选择界面
    /// <summary>
    /// Has exactly two slots, and InitAircraftSelecter fills one slot per aircraft whose IsDefault
    /// is 1, so the config may mark at most two aircraft as default.
    /// </summary>
    private Transform[] toggles = new Transform[2];        //飞机类型选择器

    private Transform _anchor;                             //界面锚点
    private Text _planNameText;
    private Button _nextBtn;
    private Button _finishBtn;
    private AircraftPreview _planPreview;
    private Transform _nameGroup;
    private Button _confirmBtn;
    private Text _warning;

    private Transform _nameInput;
    private Transform _avatarGroup;
    private Transform _singleTemplate;
    private Text _desc;

    #endregion UI变量

    #region 逻辑变量

    /// <summary>
    /// Created in Create under _anchor; its PropertyComponet is re-initialised with attribute
    /// configs each time an aircraft is chosen.
    /// </summary>
    private GameObject _playerShow;                        //飞机飞行预览

    /// <summary>
    /// Written by SetUserName and ProcessName, checked by the finish handler and
    /// OnConfirmNameClick, and sent by BeginCreate.
    /// </summary>
    private string userName;                               //姓名

    /// <summary>
    /// Set to the second default aircraft at start-up and then by whichever aircraft toggle is
    /// switched on.
    /// </summary>
    private string planID;                                 //选择飞机型号
    /// <summary>
    /// Only set by an avatar toggle listener; _CreateAvatarSelecter turns the first avatar on so
    /// that a value exists before finishing.
    /// </summary>
    private string avatarID;

    //头像和名字相关数据
    private List<AvatarConfig> avatars = new List<AvatarConfig>();

    #endregion 逻辑变量


	public override void Create()
    {
        //改变UIRoot的aspectMode
        AspectRatioFitter temp0014_2 = transform.Find("area14_052870").GetComponent<AspectRatioFitter>();
        temp0014_2.enabled = true;

        base.Create();

        //飞机选择界面
        _aircraftGroup = transform.Find("viewP0015_0H1y4");
        //界面锚点
		_anchor = _aircraftGroup.Find("anchori0015_0n5Iu");
        //飞机名字Text
		_planNameText = _aircraftGroup.Find("nameT0015_0y1LC").GetComponent<Text>();
        //下一步按钮
		_nextBtn = _aircraftGroup.Find("nextBf0015_0K0ca").GetComponent<Button>();
        //完成按钮
		_finishBtn = _aircraftGroup.Find("finishb0015_0f1f3").GetComponent<Button>();
        //飞机预览
		_planPreview = _aircraftGroup.Find("AircraftPreview").GetComponent<AircraftPreview>();

        //名字界面
        _nameGroup = transform.Find("groupa0015_0i6k4");
        //名字确认按钮
        _confirmBtn = _nameGroup.Find("confirmBtn").GetComponent<Button>();
        //提示文字
        _warning = _nameGroup.Find("warning").GetComponent<Text>();
        //名字输入框
        _nameInput = _nameGroup.Find("nameInput");
        //头像选择组
        _avatarGroup = _nameGroup.Find("group0016_0Z7My");
        //头像选择器
        _singleTemplate = _avatarGroup.Find("group0015_08tgu");

        _desc = transform.Find("desc0015_0K0Pp").GetComponent<Text>();

        var pf = AssetManager.Load(ResourcePath.UIItemPath + "datai0015_0v8FT") as GameObject;
        _playerShow = Instantiate(pf);
        // worldPositionStays is false, so the preview keeps its local layout relative to the
        // anchor.
        _playerShow.transform.SetParent(_anchor, false);
        UIManager.ReplaceString(_playerShow);

        //飞机预览面板初始化
        InitAircraftSelecter();
        //头像选择初始化
        _CreateAvatarSelecter();

        //输入框处理
        {
            // Every edit goes through ProcessName, which writes the processed text back into the
            // field.
            _nameInput.GetComponent<InputField>().onValueChanged.AddListener(OnValueChanged);
            _nextBtn.onClick.AddListener(OnNextClick);
            _confirmBtn.onClick.AddListener(OnConfirmNameClick);
            // Finish sends the request with the current name, aircraft and avatar once the name
            // is valid; otherwise it opens the name view.
            _finishBtn.onClick.AddListener(delegate ()
            {
                // A name that is empty, blank or longer than 16 by GetStringLength switches to the
                // name view instead of sending the request.
                if (string.IsNullOrEmpty(userName) || !Utility.StringIsNotBlank(userName) || Utility.GetStringLength(userName) > 16)
                {
                    OnNextClick();
                    return;
                }
                GameMain.PlaySound(AudioId.Inside, false);
                BeginCreate();
            });
        }
    }
	
	public override void Show()
    {
        base.Show();

        UIManager.CloseUI(UIInfo.RegisterPopup, null);
        // Confirm stays disabled until ProcessName accepts a name; setting the input text in
        // SetUserName raises onValueChanged, so a prefilled name is checked the same way.
        _confirmBtn.interactable = false;

        SetUserName();
    }

	public override void Hide()
    {
        base.Hide();
    }



    /// <summary>
    /// 初始化面板数据
    /// </summary>
    private void SetUserName()
    {
        // Guest, Facebook and GameCenter accounts all read the same stored name; any other account
        // type returns early and prefills nothing.
        if (Singleton<PlayerManager>.Instance.AccountType == AccountType.Guest)
        {
            userName = PlayerPrefData.AccountUserName;
        }
        else if (Singleton<PlayerManager>.Instance.AccountType == AccountType.Facebook)
        {
            userName = PlayerPrefData.AccountUserName;
        }
        else if (Singleton<PlayerManager>.Instance.AccountType == AccountType.GameCenter)
        {
            userName = PlayerPrefData.AccountUserName;
        }
        else
        {
            return;
        }

        userName = Utility.OperationalCharacter(userName);
        //当名称超过界限时截短
        while (Utility.GetStringLength(userName) > 16)
        {
            // Drops the last character until GetStringLength reports 16 or less, so an over-long
            // name is cut one character at a time.
            userName = userName.Remove(userName.Length - 1, 1);
        }

        // An empty result leaves the input field untouched.
        if (userName.Length > 0)
        {
            //名字处理
            _nameInput.GetComponent<InputField>().text = userName;
        }
    }

    /// <summary>
    /// 输入框监听
    /// </summary>
    /// <param name="a"></param>
    private void OnValueChanged(string a)
    {
        ProcessName(a);
    }


    private void ProcessName(string input)
    {
        int maxNameLength = 16;

        userName = input;
        userName = Utility.OperationalCharacter(userName);
        _nameInput.GetComponent<InputField>().text = userName;

        // Over 16 by GetStringLength shows the warning; an empty name only disables confirm and
        // leaves any earlier warning text in place; anything else clears the warning and enables
        // confirm.
        if (Utility.GetStringLength(userName) > maxNameLength)
        {
            _warning.text = StringManager.GetString("input_warning");
            _confirmBtn.interactable = false;
        }
        else if (userName.Length <= 0 || userName.Length > maxNameLength)
        {
            _confirmBtn.interactable = false;
        }
        else
        {
            _warning.text = string.Empty;
            _confirmBtn.interactable = true;
        }
    }

    /// <summary>
    /// 切换到名字界面
    /// </summary>
    private void OnNextClick()
    {
        GameMain.PlaySound(AudioId.Inside, false);
        // Hiding with alpha 0 alone would still let the hidden view take clicks, so blocksRaycasts
        // is switched together with alpha.
        _aircraftGroup.GetComponent<CanvasGroup>().alpha = 0f;
        _aircraftGroup.GetComponent<CanvasGroup>().blocksRaycasts = false;
        _nameGroup.GetComponent<CanvasGroup>().alpha = 1f;
        _nameGroup.GetComponent<CanvasGroup>().blocksRaycasts = true;
    }

    /// <summary>
    /// 确认名字，返回飞机选择界面
    /// </summary>
    private void OnConfirmNameClick()
    {
        GameMain.PlaySound(AudioId.Inside, false);
        // A blank name keeps the name view open and shows the empty-name warning.
        if (!Utility.StringIsNotBlank(userName))
        {
            _warning.text = StringManager.GetString("name_empty_warning");
            return;
        }

        _aircraftGroup.GetComponent<CanvasGroup>().alpha = 1f;
        _aircraftGroup.GetComponent<CanvasGroup>().blocksRaycasts = true;
        _nameGroup.GetComponent<CanvasGroup>().alpha = 0f;
        _nameGroup.GetComponent<CanvasGroup>().blocksRaycasts = false;
    }

    /// <summary>
    /// 发送创建角色信息
    /// </summary>
    private void BeginCreate()
    {
        GameMain.PlaySound(AudioId.Inside, false);
        ReqCreateRole data = new ReqCreateRole();
        data.name = userName;
        data.vehicle_id = planID;
        data.avatar = avatarID;
        // Sex is always sent as 0.
        data.sex = 0;
        //发送这条信息
        Singleton<PlayerManager>.Instance.RequestAndReceiveMessage<ReqCreateRole, AckCreateRole>(data, OnRequestException, 10f);
    }

    /// <summary>
    /// 收到创建角色回复信息
    /// </summary>
    /// <param name="ack"></param>
    private static void OnRequestException(object ack)
    {
        // The cast assumes the reply object is an AckCreateRole.
        AckCreateRole tmp = (AckCreateRole)ack;

        // Only Succeed and Unexpected get a reaction. Any other code is only logged.
        if (tmp.error_code == RenameError.Succeed)
        {
            // On success the flow moves on to guidance; on Unexpected the server's error_result
            // text is shown in a hint popup.
            SingletonTemplate<MySceneManager>.Instance.StartGuidance();
        }
        else if (tmp.error_code == RenameError.Unexpected)
        {
            UIManager.ShowPopup(PopupType.HintPopup, tmp.error_result, null, null, false);
        }

        Debug.Log("创建角色结果" + tmp.error_code.ToString());
    }

    /// <summary>
    /// 创建飞机选择
    /// </summary>
    private void InitAircraftSelecter()
    {
        // Only aircraft with IsDefault equal to 1 get a toggle, in config order. For example, with
        // ids A, B and C where A and C are default, A goes to aircraft0 and C to aircraft1, and C
        // is preselected.
        string[] planids = ConfigManager.GetAircraftIds();
        int index = 0;
        for (int i = 0; i < planids.Length; i++)
        {
            AircraftConfig planConfig = ConfigManager.GetAircraftConfig(planids[i]);
            if (planConfig.IsDefault != 1)
            {
                continue;
            }

            toggles[index] = _aircraftGroup.Find("aircraft" + index);

            // The second default aircraft is loaded directly, before its listener exists; _desc is
            // only filled by the listener.
            if (index == 1)
            {
                planID = planConfig.ID;
                _planPreview.Load(planID, 0, false, true);
                _planNameText.text = planConfig.ShowName;

                var attr = ConfigManager.GetAircraftAttrConfig(planConfig.ID + Constants.idlev1);
                var basicattr = ConfigManager.GetAircraftAttrConfig(planConfig.ID + Constants.idlv0);
                var props = _playerShow.GetComponent<PropertyComponet>();
                props.Init(attr, basicattr);
            }

            // planConfig is declared inside the loop, so each toggle's listener keeps its own
            // config.
            toggles[index].GetComponent<Toggle>().onValueChanged.AddListener(
                delegate (bool isOn)
                {
                    if (isOn)
                    {
                        planID = planConfig.ID;
                        _planNameText.text = planConfig.ShowName;
                        _desc.text = planConfig.Desc;
                        _planPreview.Load(planID, 0, false, true);

                        var attr = ConfigManager.GetAircraftAttrConfig(planConfig.ID + Constants.idlev1);
                        var basicattr = ConfigManager.GetAircraftAttrConfig(planConfig.ID + Constants.idlv0);
                        var props = _playerShow.GetComponent<PropertyComponet>();
                        props.Init(attr, basicattr);
                    }
                }
                );

            if (index == 1)
            {
                // Setting isOn after the listener is attached raises it when the toggle was off,
                // which also fills _desc.
                toggles[index].GetComponent<Toggle>().isOn = true;
            }

            toggles[index].transform.Find("name").GetComponent<Text>().text = planConfig.ShowName;
            toggles[index].GetComponent<Image>().overrideSprite = AtlasManager.LoadSprite(planConfig.Icon);

            index++;
        }
    }

    /// <summary>
    /// 创建头像选择
    /// </summary>
    private void _CreateAvatarSelecter()
    {
        // Gathers the ids of avatars whose Default is 1; only these are shown.
        var avatarConfigs = ConfigManager.GetAvatarIds();
        var defaultlist = new List<string>();
        for (int i = 0; i < avatarConfigs.Length; i++)
        {
            AvatarConfig avatcar = ConfigManager.GetAvatarConfig(avatarConfigs[i]);
            if (avatcar.Default == 1)
                defaultlist.Add(avatarConfigs[i]);
        }

        for (int j = 0; j < defaultlist.Count; j++)
        {
            AvatarConfig avatar_config = ConfigManager.GetAvatarConfig(defaultlist[j]);
            // The template already counts as a child, so clones are added only until the child
            // count matches the number of default avatars. For example, 3 defaults and 1 existing
            // child give 2 clones.
            if (_avatarGroup.childCount < defaultlist.Count)
            {
                //复制节点
                Transform single = GameObject.Instantiate(_singleTemplate);
                //放置_avatarGroup  uiGrid布局
                single.SetParent(_avatarGroup, false);
            }
            //设置头像
            _avatarGroup.GetChild(j).Find("avatarSpriteT0015_0a6Qz").GetComponent<Image>().overrideSprite = AtlasManager.LoadSprite(avatar_config.IcoPath);
            // Appended in the same order as the children, so avatars[j] belongs to child j.
            avatars.Add(avatar_config);
        }

        for (int i = 0; i < _avatarGroup.childCount; i++)
        {
            // The loop variable is copied so that each listener captures its own index rather than
            // the final value of i.
            int temp = i;
            // Sharing one ToggleGroup lets only one avatar be on at a time.
            _avatarGroup.GetChild(temp).GetComponent<Toggle>().group = _avatarGroup.GetComponent<ToggleGroup>();
            //每一个头像监听
            _avatarGroup.GetChild(temp).GetComponent<Toggle>().onValueChanged.AddListener(
                delegate (bool b)
                {
                    if (b)
                    {
                        avatarID = avatars[temp].ID;
                    }
                });
        }

        // Needs at least one child; switching the first avatar on sets avatarID through its
        // listener.
        _avatarGroup.GetChild(0).GetComponent<Toggle>().isOn = true;
    }
}
