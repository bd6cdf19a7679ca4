/*
 * Drives the social screen: three toggle tabs switch between a friend list, a pending-request list
 * and a recently-played list. Each list is filled from a ReqFriendList/AckFriendList round trip
 * through PlayerManager. Every list request lands in ProcessAckFriendList, which dispatches on the
 * reply's list type, rebuilds the matching rows and caches the data. The recent list reads the
 * cached friend list to mark who is already a friend, so the friend list must have arrived first.
 * A search overlay sends friend requests by numeric id, and request rows send accept or refuse
 * through the same ReqProcessFriend path. While the panel is shown, server push notices keep the
 * visible list, the unread-message badges and the tab notice markers in PlayerPrefData current.
 */
using UnityEngine;
using UnityEngine.UI;
using Protocols;
using System.Collections;
using System.Collections.Generic;
using UnityEngineExt;
using Google.Protobuf.Collections;
using DG.Tweening;

/// <summary>
/// UI controller for the social screen; Create must run before Show, because every Transform field
/// and every listener is set up there.
/// </summary>
public class SocialPanel : UIControllerBase 
{
    // 好友页签
    private Transform friendTab;

    // 好友页签提示
    private Transform friendNotice;

    // 申请页签
    private Transform requestTab;

    // 申请页签提示
    private Transform requestNotice;

    // 最近页签
    private Transform recentlyTab;

    // 打开搜索按钮
    private Transform blackBtn;

    // 好友列表
    private Transform friendPanel;

    /// <summary>
    /// Status text of the friend list (its NoResultText child). Refresh clears it, then fills it
    /// with either the empty-list message or the total and online counts, which are rewritten after
    /// each row.
    /// </summary>
    private Text friendNumberText;

    /// <summary>
    /// Parent of the friend rows; every rebuild destroys all children except one named Top.
    /// </summary>
    private Transform friendContent;

    // 请求列表
    private Transform requestPanel;

    /// <summary>
    /// Parent of the request rows, cleared the same way and also keeping a child named Top.
    /// </summary>
    private Transform requestContent;

    // 最近列表
    private Transform recentlyPanel;

    /// <summary>
    /// Status text of the recent list, showing either the empty message or the total and how many
    /// of those players are friends.
    /// </summary>
    private Text recentlyNumberText;

    private Transform recentlyContent;

    // 顶部栏
    private Transform topPanel;

    /// <summary>
    /// Shown only while the friend tab is selected; it holds blackBtn, which opens the search
    /// overlay.
    /// </summary>
    private Transform friendTop;

    /// <summary>
    /// Top bar shared by the request and recent tabs.
    /// </summary>
    private Transform otherTop;

    // 添加好友界面
    private Transform searchFriendPanel;

    // 添加好友输入框
    private Transform inputFriendID;

    // 添加好友搜索按钮
    private Transform addBtn;

    // 关闭搜索按钮
    private Button quitBtn;

    /// <summary>
    /// Button in the search overlay that starts a friend invite through DeepLink.
    /// </summary>
    private Transform shareButton;

    /// <summary>
    /// Row templates are loaded once in Create and instantiated once per list entry.
    /// </summary>
    private GameObject friendInfoPrefab;

    private GameObject requestInfoPrefab;

	/// <summary>
	/// Last friend list received; recent rows scan it to decide whether each recent player is
	/// already a friend.
	/// </summary>
	private RepeatedField<FriendData> friendsDatas;

	/// <summary>
	/// Maps player id to its friend-list row, so a chat notice can update that row's unread badge
	/// without a rebuild. It is cleared before each friend-list rebuild and filled only for
	/// Friend_List rows.
	/// </summary>
	private Dictionary<long, GameObject> botDict = new Dictionary<long, GameObject>();

	/// <summary>
	/// Last recent list received; SendReq redraws the recent rows from it after fetching a fresh
	/// friend list.
	/// </summary>
	private RepeatedField<FriendData> recentlyFriendsDatas;

    /// <summary>
    /// Popup choices for an online friend. The other three lists cover recent players who are not
    /// friends, offline friends and the local player's own entry; all four are filled once in
    /// Create.
    /// </summary>
    private List<UserEventPopupType> friendPopupOptions = new List<UserEventPopupType>();
    
	private List<UserEventPopupType> recentlyFriendPopupOptions = new List<UserEventPopupType>();
	
	private List<UserEventPopupType> offlineFriendPopupOptions = new List<UserEventPopupType>();

    private List<UserEventPopupType> selfPopupOptions = new List<UserEventPopupType>();

	/// <summary>
	/// World y of the top bar, recorded in Create before the hide animation moves the bar, and
	/// passed to PanelTitleAnimation in Show.
	/// </summary>
	private float panelTitleHeight;

	// 初始化 UI 组件
	public override void Create()
    {
        AspectRatioFitter fitter = transform.Find("Mask").GetComponent<AspectRatioFitter>();
        fitter.enabled = true;

        // 基类创建
        base.Create();

        // Every lookup uses a fixed child path. If a child is renamed in the prefab, Find returns
        // null and the chained Find or GetComponent on the next lines throws.
        friendTab = transform.Find("Content/Tab/Friend");
        friendNotice = friendTab.Find("BackBg");
        requestTab = transform.Find("Content/Tab/Request");
        requestNotice = requestTab.Find("BackBg");
        recentlyTab = transform.Find("Content/Tab/Recently");
        friendPanel = transform.Find("Content/Friends");
        friendNumberText = friendPanel.Find("NoResultText").GetComponent<Text>();
        friendContent = friendPanel.Find("Content");
        requestPanel = transform.Find("Content/Request");
        requestContent = requestPanel.Find("Content");
        recentlyPanel = transform.Find("Content/RecentlyFriend");
        recentlyNumberText = recentlyPanel.Find("NoResultText").GetComponent<Text>();
        recentlyContent = recentlyPanel.Find("Content");
        searchFriendPanel = transform.Find("Content/SearchFriend");
        inputFriendID = searchFriendPanel.Find("Input");
        addBtn = searchFriendPanel.Find("AddButton");
        quitBtn = searchFriendPanel.Find("BackBg/Close").GetComponent<Button>();
        shareButton = searchFriendPanel.Find("ShareButton");
        topPanel = transform.Find("Content/Top");
        friendTop = topPanel.Find("SearchFriend");
        otherTop = topPanel.Find("AddFriend");
        blackBtn = friendTop.Find("Black");
		friendInfoPrefab = AssetManager.Load(ResourcePath.UIItemPath + "SocialFriendInfo.prefab") as GameObject;
		requestInfoPrefab = AssetManager.Load(ResourcePath.UIItemPath + "SocialRequestInfo.prefab") as GameObject;
        
        // Online friends can be messaged, removed or inspected. Recent non-friends can be added or
        // inspected. Offline friends lose Chat. The player's own entry can only be inspected.
        friendPopupOptions.Add(UserEventPopupType.Chat);
        friendPopupOptions.Add(UserEventPopupType.DeleteFriend);
        friendPopupOptions.Add(UserEventPopupType.ShowPlayerInfo);
        
        recentlyFriendPopupOptions.Add(UserEventPopupType.AddFriend);
		recentlyFriendPopupOptions.Add(UserEventPopupType.ShowPlayerInfo);
		
        offlineFriendPopupOptions.Add(UserEventPopupType.DeleteFriend);
		offlineFriendPopupOptions.Add(UserEventPopupType.ShowPlayerInfo);

        selfPopupOptions.Add(UserEventPopupType.ShowPlayerInfo);

        // The tab toggles drive panel switching: each handler restyles its tab label and, when
        // selected, shows its panel and requests that panel's list.
        friendTab.GetComponent<Toggle>().onValueChanged.AddListener(OnFriendTabChanged);
        requestTab.GetComponent<Toggle>().onValueChanged.AddListener(OnRequestTabChanged);
        recentlyTab.GetComponent<Toggle>().onValueChanged.AddListener(OnRecentlyTabChanged);
        blackBtn.GetComponent<Button>().onClick.AddListener(OnOpenSearchClicked);
        addBtn.GetComponent<Button>().onClick.AddListener(OnSearchClicked);
        searchFriendPanel.GetComponent<Button>().onClick.AddListener(OnSearchPanelClicked);
        quitBtn.onClick.AddListener(OnQuitClicked);
        shareButton.GetComponent<Button>().onClick.AddListener(OnShareClicked);

        UIManager.SetPanelToPop(searchFriendPanel);
        // The top bar's y is captured before the animation below moves it to -34, so Show can
        // bring the bar back to this value.
        panelTitleHeight = topPanel.transform.position.y;
        Utility.PanelTitleAnimation(topPanel, -34f, false);
    }

    // 前台显示
    public override void Show()
    {
        base.Show();
        Utility.PanelTitleAnimation(topPanel, panelTitleHeight, true);

        // Forcing the friend toggle off and then on makes onValueChanged fire even if the toggle
        // was already on. As a result, every Show reselects the friend tab and refetches the
        // friend list.
        friendTab.GetComponent<Toggle>().isOn = false;
        friendTab.GetComponent<Toggle>().isOn = true;

        // The request-count check runs 0.1 s later in PanelShowComplete.
        StartCoroutine(PanelShowComplete());
        searchFriendPanel.gameObject.SetActive(false);

        // Subscribed here and removed in Hide, so server notices only reach this panel while it is
        // shown.
        Singleton<PlayerManager>.Instance.onFriendNews.AddListener(OnFriendNoticeHandler);
    }

    // 后台隐藏
    public override void Hide()
    {
        base.Hide();
        // Returns the title bar to the same -34 used in Create.
        Utility.PanelTitleAnimation(topPanel, -34f, false);
        Singleton<PlayerManager>.Instance.onFriendNews.RemoveListener(OnFriendNoticeHandler);
    }

    // UI 界面切换动画
    IEnumerator PanelShowComplete()
    {
        // 等待 0.1 S
        yield return new WaitForSeconds(0.1f);

        // 请求好友申请列表
        ReqFriendList message = new ReqFriendList() { list_type = FriendListType.Friend_ApplyList };
        // The apply list is fetched only to compare its length with FriendApplyCount, the count
        // stored when the request list was last loaded. For example, if 2 are stored and the
        // server returns 3, the notice appears and the marker is set; 2 or fewer hides it. No rows
        // are built here.
        Singleton<PlayerManager>.Instance.RequestAndReceiveMessage<ReqFriendList, AckFriendList>(message, (ack) =>
        {
            if (ack.friend_list.Count > PlayerPrefData.FriendApplyCount)
            {
                PlayerPrefData.FriendApplySign = "<sprite=0> ";
                requestNotice.gameObject.SetActive(true);
            }
            else
            {
                PlayerPrefData.FriendApplySign = "<sprite=1> ";
                requestNotice.gameObject.SetActive(false);
            }
        }, 5f);

        // The friend notice has no server check; it follows the marker last stored in
        // PlayerPrefData.FriendSign.
        if (PlayerPrefData.FriendSign == "<sprite=0> ")
        {
            friendNotice.gameObject.SetActive(true);
        }
        else
        {
            friendNotice.gameObject.SetActive(false);
        }
    }

    // UI 界面刷新
    public void RefreshFriendPanel()
    {
        // Reloads only when the friend list is visible; the off/on flip refires
        // OnFriendTabChanged, which refetches the list.
        if (friendPanel.gameObject.activeSelf)
        {
            friendTab.GetComponent<Toggle>().isOn = false;
            friendTab.GetComponent<Toggle>().isOn = true;
        }
    }

    // 收到服务器好友通知
    private void OnFriendNoticeHandler(NtfFriendNews sync)
    {
        // FriendChange reloads whichever list is visible and then updates the tab notices.
        // OnlineNow matters only for the friend list. Chat only updates the badge on an existing
        // row.
        switch (sync.news)
        {
            // 好友操作
            case FriendNews.FriendChange:
                if (recentlyPanel.gameObject.activeSelf)
                {
                    RequestList(FriendListType.Friend_MatchList);
                }
                else if (friendPanel.gameObject.activeSelf)
                {
                    RequestList(FriendListType.Friend_List);
                }
                else if (requestPanel.gameObject.activeSelf)
                {
                    RequestList(FriendListType.Friend_ApplyList);
                }

                // 刷新当前面板
                RefreshPanel(sync.friend_operation);
                break;

            // 好友状态变化
            case FriendNews.OnlineNow:
                if (friendPanel.gameObject.activeSelf)
                {
                    RequestList(FriendListType.Friend_List);
                }
                break;

            // 新消息
            case FriendNews.Chat:
                if (!friendPanel.gameObject.activeSelf)
                {
                    return;
                }

                // Notices whose sender name equals the local player's name are ignored, so the
                // player's own messages never raise a badge.
                if (sync.name == Singleton<PlayerManager>.Instance.PlayerInfo.name)
                {
                    return;
                }

                // 判断一下当前界面是否有这个好友
                if (botDict.ContainsKey(sync.player_id))
                {
                    // Updates the badge on the existing row in place; the row is found through
                    // botDict, which holds only rows from the last friend-list rebuild.
                    Text number = botDict[sync.player_id].transform.Find("NewMsg").Find("Number").GetComponent<Text>();
                    number.transform.parent.gameObject.SetActive(true);

                    // 获取消息的条数
                    int messageCount = Singleton<PlayerManager>.Instance.MessageCount[sync.player_id];
                    // The badge is capped at 99: a count of 150 shows 99, and a count of 7 shows
                    // 7.
                    number.text = (messageCount > 99 ? 99 : messageCount).ToString();
                }
                break;
        }
    }

    // 刷新提示
    private void RefreshPanel(FriendOperation type)
    {
        // For each operation, the notice is suppressed when that tab's panel is already visible
        // and raised otherwise. The marker string in PlayerPrefData keeps this state for later
        // checks such as PanelShowComplete.
        switch (type)
        {
            // 好友申请
            case FriendOperation.NewRequest:
                if (requestPanel.gameObject.activeSelf)
                {
                    PlayerPrefData.FriendApplySign = "<sprite=1> ";
                    requestNotice.gameObject.SetActive(false);
                }
                else
                {
                    PlayerPrefData.FriendApplySign = "<sprite=0> ";
                    requestNotice.gameObject.SetActive(true);
                }
                break;
            // 成为好友
            case FriendOperation.AcceptRequst:
                if (friendPanel.gameObject.activeSelf)
                {
                    PlayerPrefData.FriendSign = "<sprite=1> ";
                    friendNotice.gameObject.SetActive(false);
                }
                else
                {
                    PlayerPrefData.FriendSign = "<sprite=0> ";
                    friendNotice.gameObject.SetActive(true);
                }
                break;
        }
    }

    // 页签字号动画
    private void TweenFontSize(Text text, int size)
    {
        // Tweens a local copy of the starting size to the target over 0.2 s. The getter and setter
        // work on that int, and OnUpdate copies it into the Text each frame, e.g. 42 rising to 60.
        int fontSize = text.fontSize;
        DOTween.To(() => fontSize, x => fontSize = x, size, 0.2f).OnUpdate(() => text.fontSize = fontSize);
    }

    // 发送协议刷新
    public void SendReq()
    {
        // Public refresh entry point. When the friend list is visible it reloads that list. When
        // the recent list is visible it refetches the friend list instead, so the recent rows can
        // recompute which players are friends.
        if (friendPanel.gameObject.activeSelf)
        {
            RequestList(FriendListType.Friend_List);
        }
        else if (recentlyPanel.gameObject.activeSelf)
        {
            ReqFriendList message = new ReqFriendList();
            message.list_type = FriendListType.Friend_List;
            // OnFriendListForRecently replaces ProcessAckFriendList here, so the reply updates
            // friendsDatas without rebuilding friend rows.
            Singleton<PlayerManager>.Instance.RequestAndReceiveMessage<ReqFriendList, AckFriendList>(message, OnFriendListForRecently, 5f);
        }
    }

    #region 搜索按钮

    // 确认搜索
    private void SearchFriend()
    {
        bool isValid = true;
        string input = inputFriendID.GetComponent<InputField>().text;
        // Every character must be an ASCII digit: "12a4" stops at "a", shows the invalid-id text
        // and sends nothing. An empty string passes this loop and is caught by the length check
        // below.
        for (int i = 0; i < input.Length; i++)
        {
            if (input[i] < '0' || input[i] > '9')
            {
                searchFriendPanel.Find("Text").GetComponent<Text>().text = StringManager.GetString("Social_InvalidID");
                isValid = false;
                break;
            }
        }

        if (!isValid)
        {
            return;
        }

        if (input.Length <= 0)
        {
            searchFriendPanel.Find("Text").GetComponent<Text>().text = StringManager.GetString("Social_EmptyID");
            Debug.LogError("Search input is empty");
            return;
        }

        // The input is now a non-empty digit string; a string too long to fit a long makes
        // long.Parse throw OverflowException.
        long id = long.Parse(input);
        // A search is sent as a NewRequest friend operation on that id; the reply's error code
        // decides which popup, if any, appears.
        AgreeAndRefuse(FriendOperation.NewRequest, id);

        if (searchFriendPanel.gameObject.activeSelf)
        {
            searchFriendPanel.gameObject.SetActive(false);
        }
    }

    // 开启搜索界面
	private void OpenSearchPanel()
	{
        // Opening is ignored while the overlay is already shown, so the input and message text are
        // cleared only on a fresh open.
        if (searchFriendPanel.gameObject.activeSelf)
        {
            return;
        }

        searchFriendPanel.gameObject.SetActive(true);
        inputFriendID.GetComponent<InputField>().text = string.Empty;
        searchFriendPanel.Find("Text").GetComponent<Text>().text = string.Empty;
        quitBtn.onClick.AddListener(CloseSearchPanel);
    }

    // 关闭搜索界面
    private void CloseSearchPanel()
    {
        searchFriendPanel.gameObject.SetActive(false);
    }

    private void OnOpenSearchClicked()
    {
        OpenSearchPanel();
        GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
    }

    private void OnSearchClicked()
    {
        SearchFriend();
        GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
    }

    private void OnSearchPanelClicked()
    {
        // A click on the overlay's own Button closes it, just as the close button does.
        searchFriendPanel.gameObject.SetActive(false);
        GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
    }

    private void OnQuitClicked()
    {
        searchFriendPanel.gameObject.SetActive(false);
        GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
    }

    // 分享邀请
	private static void OnShareClicked()
	{
		// Starts a friend invite through DeepLink; it reads no panel state.
		GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
		DeepLink.Instance.FriendInvite();
	}

    #endregion

    #region 好友系统

    // 同意好友
    private void ProcessFriendAgreeConfirmed(long id)
    {
        AgreeAndRefuse(FriendOperation.AcceptRequst, id);
    }

    // 拒绝好友
    private void ProcessFriendRefuseConfirmed(long id)
    {
        AgreeAndRefuse(FriendOperation.RefuseRequest, id);
    }

    // 处理好友操作
    private void AgreeAndRefuse(FriendOperation type, long id)
    {
        // Search, accept and refuse all share this path: the operation and target id travel in one
        // ReqProcessFriend, and the reply is handled in the callback below.
        ReqProcessFriend message = new ReqProcessFriend();
        message.id = id;
        message.operation = type;
        Singleton<PlayerManager>.Instance.RequestAndReceiveMessage<ReqProcessFriend, AckProcessFriend>(message, (ack) => 
        {
            Debug.Log("ProcessFriend " + type.ToString() + " message ack code = " + ack.error_code.ToString());

            // On success, only visible lists are reloaded: accept and refuse reload the request
            // list, and Unfriend reloads the friend and recent lists. A successful NewRequest
            // shows nothing. Error codes not listed give no feedback.
            switch (ack.error_code)
            {
                case FriendError.Success_Friend:
                    if (type == FriendOperation.AcceptRequst || type == FriendOperation.RefuseRequest)
                    {
                        RefreshRequestPanel();
                    }
                    else if (type == FriendOperation.Unfriend)
                    {
                        if (friendPanel.gameObject.activeSelf)
                        {
                            RequestList(FriendListType.Friend_List);
                        }
                        if (recentlyContent.gameObject.activeSelf)
                        {
                            RequestList(FriendListType.Friend_MatchList);
                        }
                    }
                    break;
                case FriendError.InvalidArgument_Friend:
                    UIManager.ShowPopup(PopupType.HintPopup, StringManager.GetString("121600"), null, null, false);
                    break;
                case FriendError.Processed:
                    {
                        // For operations other than NewRequest and AcceptRequst, the popup is
                        // shown with an empty string.
                        string str = string.Empty;
                        if (type == FriendOperation.NewRequest)
                        {
                            str = StringManager.GetString("121650");
                        }
                        else if (type == FriendOperation.AcceptRequst)
                        {
                            str = StringManager.GetString("Social_FriendAgreed");
                        }
                        UIManager.ShowPopup(PopupType.HintPopup, str, null, null, false);
                    }
                    break;
                case FriendError.Friend_Exist:
                    UIManager.ShowPopup(PopupType.HintPopup, StringManager.GetString("121632"), null, null, false);
                    break;
            }
        }, 5f);
    }

    // 刷新申请列表
    private void RefreshRequestPanel()
    {
        // Request rows are rebuilt only while visible; otherwise the next ShowRequestPanel fetches
        // them.
        if (requestPanel.gameObject.activeSelf)
        {
            RequestList(FriendListType.Friend_ApplyList);
        }
    }

    #endregion

    #region 跳转其他界面

    // 好友页签
    private void OnFriendTabChanged(bool selected)
    {
        // When selected, the label turns white and tweens to 60, the toggle becomes
        // non-interactable so a second click cannot turn it off, and the panel is shown. When
        // deselected, the label drops to 30% alpha, tweens to 42 and becomes clickable again.
        Toggle toggle = friendTab.GetComponent<Toggle>();
        Text text = friendTab.GetComponentInChildren<Text>();
        friendTop.gameObject.SetActive(selected);
        if (selected)
        {
            TweenFontSize(text, 60);
            text.color = Color.white;
            toggle.interactable = false;
            ShowFriendPanel();
        }
        else
        {
            text.color = new Color(1f, 1f, 1f, 0.3f);
            TweenFontSize(text, 42);
            toggle.interactable = true;
        }
    }

    // 申请页签
	private void OnRequestTabChanged(bool selected)
	{
		// Same styling as the friend tab; this tab and the recent tab both drive the shared
		// otherTop bar.
		Toggle toggle = requestTab.GetComponent<Toggle>();
		Text text = requestTab.GetComponentInChildren<Text>();
        otherTop.gameObject.SetActive(selected);
        if (selected)
        {
            text.color = Color.white;
            TweenFontSize(text, 60);
            toggle.interactable = false;
            ShowRequestPanel();
        }
        else
        {
            text.color = new Color(1f, 1f, 1f, 0.3f);
            TweenFontSize(text, 42);
            toggle.interactable = true;
        }
	}

    // 最近页签
    private void OnRecentlyTabChanged(bool selected) 
    {        
        // Same styling as the other tabs, also toggling the shared otherTop bar.
        Toggle toggle = recentlyTab.GetComponent<Toggle>();
        otherTop.gameObject.SetActive(selected);
        Text text = recentlyTab.GetComponentInChildren<Text>();
        if (selected)
        {
            text.color = Color.white;
            TweenFontSize(text, 60);
            ShowRecentlyPanel();
            toggle.interactable = false;
        }
        else
        {
            text.color = new Color(1f, 1f, 1f, 0.3f);
            TweenFontSize(text, 42);
            toggle.interactable = true;
        }
    }

    // 显示好友面板
    private void ShowFriendPanel()
    {
        // Opening the friend panel counts as seeing new friends, so the marker is reset and the
        // notice hidden. Unlike ShowRequestPanel there is no early return, so every call refetches
        // the friend list.
        PlayerPrefData.FriendSign = "<sprite=1> ";
        friendNotice.gameObject.SetActive(false);
        friendPanel.gameObject.SetActive(true);
        requestPanel.gameObject.SetActive(false);
        recentlyPanel.gameObject.SetActive(false);
        searchFriendPanel.gameObject.SetActive(false);

        RequestFriendList();
    }

    // 显示申请面板
    private void ShowRequestPanel()
    {
        // The notice is cleared on every selection, but the list is refetched only when the panel
        // was not already visible.
        PlayerPrefData.FriendApplySign = "<sprite=1> ";
        requestNotice.gameObject.SetActive(false);
        if (requestPanel.gameObject.activeSelf)
        {
            return;
        }

        requestPanel.gameObject.SetActive(true);
        friendPanel.gameObject.SetActive(false);
        recentlyPanel.gameObject.SetActive(false);
        searchFriendPanel.gameObject.SetActive(false);
        RequestList(FriendListType.Friend_ApplyList);
        Debug.Log("ShowRequestPanel");
    }

    // 显示最近面板
    private void ShowRecentlyPanel()
	{
        // Hides the other panels and always refetches the match list.
        requestPanel.gameObject.SetActive(false);
        friendPanel.gameObject.SetActive(false);
        searchFriendPanel.gameObject.SetActive(false);
        recentlyPanel.gameObject.SetActive(true);
		RequestList(FriendListType.Friend_MatchList);
		Debug.Log("shit");
	}

	#endregion
	
	// 跳转到聊天界面
	private void GotoChat(Protocols.PlayerInfo info)
	{
		// Opens the chat UI first, then fetches its controller and hands it the friend's info and
		// this panel.
		UIManager.ShowUI(UIInfo.SocialChatPanel, true);

		// 跳转界面
		SocialChat chat = UIManager.GetController(UIInfo.SocialChatPanel).GetComponent<SocialChat>();
		chat.ShowChat(info, this);
	}

    #region 展示列表

    // 请求好友列表
    private void RequestFriendList()
    {
		RequestList(FriendListType.Friend_List);
        Debug.Log("ShowFriendPanel");
    }

	// 请求一个类型的列表
	private void RequestList(FriendListType type)
    {
        // Every list request goes through here, and every reply lands in ProcessAckFriendList
        // whatever triggered the request.
        ReqFriendList message = new ReqFriendList() { list_type = type };
        Debug.Log(type);
        Singleton<PlayerManager>.Instance.RequestAndReceiveMessage<ReqFriendList, AckFriendList>(message, ProcessAckFriendList, 5f);
    }

    // 处理拉取好友列表
    private void ProcessAckFriendList(AckFriendList response)
    {
        // Dispatches on the list type carried in the reply. Friend and match lists are cached for
        // later use. The apply list's count is stored as the seen count that PanelShowComplete
        // compares against.
        switch (response.list_type)
        {
            case FriendListType.Friend_List:
                RefreshFriendList(response.friend_list);
                friendsDatas = response.friend_list;
                break;
            case FriendListType.Friend_ApplyList:
                RefreshRequestItems(response.friend_list);
                PlayerPrefData.FriendApplyCount = response.friend_list.Count;
                break;
            case FriendListType.Friend_MatchList:
                RefreshRecentlyList(response.friend_list);
                recentlyFriendsDatas = response.friend_list;
                break;
        }
    }

    // 拉取好友后刷新最近列表
	private void OnFriendListForRecently(AckFriendList message)
	{
		// Replaces only the cached friend list, then rebuilds the recent rows from the cached
		// match list, so the friend flags and Delete buttons follow the new friend list.
		friendsDatas = message.friend_list;
		Refresh(recentlyContent, recentlyFriendsDatas, FriendListType.Friend_MatchList);
	}

    // 好友列表
    private void RefreshFriendList(RepeatedField<FriendData> datas)
    {
        // Cleared first because AddFriendItem re-adds every friend row. Old entries would point at
        // destroyed rows, and a repeated key would make Dictionary.Add throw.
        botDict.Clear();
        Refresh(friendContent, datas, FriendListType.Friend_List);
	}
	
    // 最近列表
    private void RefreshRecentlyList(RepeatedField<FriendData> datas)
    {
        Refresh(recentlyContent, datas, FriendListType.Friend_MatchList);
	}

	// 展示好友申请列表
	private void RefreshRequestItems(RepeatedField<FriendData> datas)
    {
    	// Old rows are destroyed except the child named Top. Destroy takes effect at the end of
    	// the frame, so removing children while iterating them here is allowed.
    	foreach (Transform child in requestContent)
		{
			if (child.name != "Top")
			{
				Destroy(child.gameObject);
			}
		}

        foreach (FriendData data in datas)
        {
            Protocols.PlayerInfo playerInfo = data.info;
            GameObject go = Instantiate(requestInfoPrefab);
            go.transform.SetParent(requestContent, false);
            // The avatar icon comes from the avatar config's icon path, loaded through the sprite
            // atlas.
            AvatarConfig avatarConfig = ConfigManager.GetAvatarConfig(playerInfo.avatar);
            
            Sprite sprite = AtlasManager.LoadSprite(avatarConfig.IcoPath);
            go.transform.Find("Icon").GetComponent<Image>().overrideSprite = sprite;

            go.transform.Find("Text").GetComponent<Text>().text = playerInfo.name;
            go.transform.Find("Level").GetComponent<Text>().text = playerInfo.level.ToString();

            // 排名改变
            Text ranking = go.transform.Find("Rank/Text").GetComponent<Text>();
            // A rating percent of exactly 100 hides the rank badge; any other percent shows it,
            // with colour and text from Utility.
            if (Utility.GetPercent(data.scoreDataOfSeason.rating) == 100)
            {
                ranking.transform.parent.gameObject.SetActive(false);
            }
            else
            {
                ranking.transform.parent.gameObject.SetActive(true);
                Utility.SetTOPTextColor(ranking, Utility.GetPercent(data.scoreDataOfSeason.rating), Utility.GetRankString(data.scoreDataOfSeason.rating));
            }

            go.transform.Find("AgreeButton/Text").GetComponent<Text>().text = StringManager.GetString("121748");
            go.transform.Find("RefuseButton/Text").GetComponent<Text>().text = StringManager.GetString("121704");
            
            // 同意
            go.transform.Find("AgreeButton").GetComponent<Button>().onClick.AddListener(delegate
            {
                // Each delegate captures this iteration's playerInfo, so each button acts on its
                // own row's id.
                ProcessFriendAgreeConfirmed(playerInfo.id);
                GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
            });

            // 拒绝
            go.transform.Find("RefuseButton").GetComponent<Button>().onClick.AddListener(delegate
            {
                ProcessFriendRefuseConfirmed(playerInfo.id);
                GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
            });
        }

		// The footer shows the number of requests received, even when that number is zero.
		requestPanel.Find("NoResultText").GetComponent<Text>().text = string.Format(StringManager.GetString("121589"), datas.Count);
	}

    // 通过列表展示玩家
    private void Refresh(Transform parent, RepeatedField<FriendData> datas, FriendListType listType)
	{
        // Online players are added first in server order, then offline players ordered by afk_time
        // with the newest first.
        List<FriendData> onlineFriends = new List<FriendData>();
        List<FriendData> offlineFriends = new List<FriendData>();
        
        int onlineCount = 0;
        int friendCount = 0;

		foreach (Transform child in parent)
		{
			if (child.name != "Top")
			{
                Destroy(child.gameObject);
			}
		}

        // Both status texts are reset on every rebuild, so rebuilding one list also blanks the
        // other list's text.
        friendNumberText.text = string.Empty;
        recentlyNumberText.text = string.Empty;

		// An empty list shows the list-specific empty message and builds no rows.
		if (datas.Count == 0)
		{
			friendPanel.Find("NoResultText").GetComponent<Text>().text = string.Empty;

			if (listType == FriendListType.Friend_List)
			{
				friendNumberText.text = StringManager.GetString("121573");
			}
			else if (listType == FriendListType.Friend_MatchList)
			{
				recentlyNumberText.text = StringManager.GetString("Social_NoRecentlyPlayed");
			}

			return;
		}

        foreach (FriendData data in datas)
        {
            // Null entries are skipped here; entries with id 0 are dropped later in AddFriendItem.
            if (data == null)
            {
                continue;
            }
            if (data.info.state == PlayerState.Offline)
            {
                offlineFriends.Add(data);
            }
            else
            {
                onlineFriends.Add(data);
            }
        }
        
        foreach (FriendData data in onlineFriends)
        {
            AddFriendItem(parent, datas, data, ref onlineCount, ref friendCount, listType);
        }

        // Bubble sort of the offline players. The ServerTime term is the same on both sides, so
        // the test reduces to afk_time[j] > afk_time[j-1], and larger afk_time moves forward. For
        // example, afk_time values 100, 300, 200 end as 300, 200, 100.
        for (int i = 0; i < offlineFriends.Count; i++)
        {
            for (int j = offlineFriends.Count - 1; j > i; j--)
            {
                if ((Singleton<PlayerManager>.Instance.ServerTime / 1000f) - offlineFriends[j].info.afk_time < (Singleton<PlayerManager>.Instance.ServerTime / 1000f) - offlineFriends[j - 1].info.afk_time)
                {
                    var temp = offlineFriends[j];
                    offlineFriends[j] = offlineFriends[j - 1];
                    offlineFriends[j - 1] = temp;
                }
            }
        }

        foreach (FriendData data in offlineFriends)
        {
            AddFriendItem(parent, datas, data, ref onlineCount, ref friendCount, listType);
        }
	}

    // 添加一个玩家条目
    private void AddFriendItem(Transform parent, RepeatedField<FriendData> datas, FriendData data, ref int onlineCount, ref int friendCount, Protocols.FriendListType listType)
    {
        // Builds one row under parent. onlineCount grows for each non-offline player, and
        // friendCount grows for each recent player found in friendsDatas. Both are passed by ref,
        // so the status texts reflect the rows built so far.
        Protocols.PlayerInfo playerInfo = data.info;
        // A player id of 0 produces no row and is not counted.
        if (playerInfo.id == 0)
        {
            return;
        }
        AircraftConfig config = ConfigManager.GetAircraftConfig(playerInfo.vehicle_id);
        GameObject go = Instantiate(friendInfoPrefab);
        go.transform.SetParent(parent, false);
        AvatarConfig avatarConfig = ConfigManager.GetAvatarConfig(playerInfo.avatar);

        Sprite sprite = AtlasManager.LoadSprite(avatarConfig.IcoPath);
        Image icon = go.transform.Find("Icon/Image").GetComponent<Image>();
        ColorTune colorTune = icon.GetComponent<ColorTune>();
        // Icon colour is reset to full saturation and brightness, then dimmed further down for
        // offline players.
        colorTune.Satruation = 1;
        colorTune.Brightness = 1;
        icon.overrideSprite = sprite;
        
        go.transform.Find("Lv/Text").GetComponent<Text>().text = playerInfo.level.ToString();

        Text nameText = go.transform.Find("Name/Text").GetComponent<Text>();
        
        nameText.text = playerInfo.name;
        nameText.color = Color.white;

        Text ranking = go.transform.Find("Rank/NumberText").GetComponent<Text>();
        // Same rank-badge rule as the request rows: a percent of 100 hides it.
        if (Utility.GetPercent(data.scoreDataOfSeason.rating) == 100)
        {
            ranking.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            ranking.transform.parent.gameObject.SetActive(true);
            Utility.SetTOPTextColor(ranking, Utility.GetPercent(data.scoreDataOfSeason.rating), Utility.GetRankString(data.scoreDataOfSeason.rating));
        }
        if (string.IsNullOrEmpty(playerInfo.paint_id))
        {
            sprite = AtlasManager.LoadSprite(config.Icon);
        }
        else
        {
            PaintConfig paintConfig = ConfigManager.GetPaintConfig(playerInfo.paint_id);
            sprite = AtlasManager.LoadSprite(paintConfig.Icon);
        }

        Text onlineText = go.transform.Find("Lv/BgOnline/Text").GetComponent<Text>();

        if (playerInfo.state == PlayerState.Offline)
        {
            colorTune.Satruation = 0.3f;
            colorTune.Brightness = 0.7f;
            nameText.color = new Color(1.0f, 1.0f, 1.0f, 0.5f);
            // Offline time is shown only for a positive afk_time. The difference from ServerTime
            // is divided by 1000 before formatting, e.g. ServerTime 10,000,000 and afk_time
            // 9,640,000 give 360 for GetTimeStrAbbreviation.
            if (playerInfo.afk_time > 0)
            {
                string hour = Utility.GetTimeStrAbbreviation((long)((Singleton<PlayerManager>.Instance.ServerTime - playerInfo.afk_time) / 1000f));
                onlineText.text = string.Format(StringManager.GetString("Social_OfflineTime"), hour);
            }
            else
            {
                onlineText.GetComponent<Text>().text = string.Empty;
            }
        }
        else
        {
            onlineText.color = Color.white;
            string stateStr = string.Empty;
            // Each listed in-game state picks its own string key; any other non-offline state uses
            // 121482.
            if (playerInfo.state == PlayerState.PvpGaming)
            {
                stateStr = StringManager.GetString("121488");
            }
            else if (playerInfo.state == PlayerState.InTeam)
            {
                stateStr = StringManager.GetString("121490");
            }
            else if (playerInfo.state == PlayerState.PveGaming)
            {
                stateStr = StringManager.GetString("121486");
            }
            else if (playerInfo.state == PlayerState.Matching)
            {
                stateStr = StringManager.GetString("121484");
            }
            else
            {
                stateStr = StringManager.GetString("121482");
            }

            onlineText.text = stateStr;
            onlineCount++;
        }

        Text newMsg = go.transform.Find("NewMsg").Find("Number").GetComponent<Text>();
        
        // Existing listeners are cleared before the click action for this list type is attached.
        go.GetComponent<Button>().onClick.RemoveAllListeners();

        if (listType == FriendListType.Friend_List)
        {
            // Friend rows are registered in botDict so chat notices can find them; an id that
            // appears twice in one friend list makes Add throw.
            botDict.Add(playerInfo.id, go);

            bool hasMessage = false;
            
			// The unread badge shows only when PlayerManager.MessageCount holds a positive count
			// for this id, capped at 99.
			if (Singleton<PlayerManager>.Instance.MessageCount.ContainsKey(playerInfo.id))
			{
				if (Singleton<PlayerManager>.Instance.MessageCount[playerInfo.id] > 0)
				{
                    hasMessage = true;
					int messageCount = Singleton<PlayerManager>.Instance.MessageCount[playerInfo.id];
					newMsg.transform.parent.gameObject.SetActive(true);
					newMsg.text = (messageCount > 99 ? 99 : messageCount).ToString();
				}
				else
				{
					newMsg.transform.parent.gameObject.SetActive(false);
				}
			}
			else
			{
				newMsg.transform.parent.gameObject.SetActive(false);
			}

            // Rewritten after every row with the list's full size and the running online count.
            // Online rows are built first, so the value is final once they are done. For 5 friends
            // with 2 online, it reads 5 and 1 after the first row and 5 and 2 from then on.
            friendNumberText.text = string.Format(StringManager.GetString("121585"), datas.Count, onlineCount);
            // A friend with unread messages opens the chat directly. Otherwise a click opens the
            // popup with the online or offline friend options, placed at the row's position plus
            // (2.5, 0.45).
            if (hasMessage)
            {
                go.GetComponent<Button>().onClick.AddListener(delegate
                {
                    GotoChat(playerInfo);
                });
            }
            else
            {
                go.GetComponent<Button>().onClick.AddListener(delegate 
                {
                    UIManager.ShowUI(UIInfo.UserEventPopup, true);
                    UserEventPopup popup = UIManager.GetController(UIInfo.UserEventPopup).GetComponent<UserEventPopup>();
                    if (playerInfo.state == PlayerState.Offline)
                    {
                        popup.GetData(offlineFriendPopupOptions, playerInfo, go.transform.position + new Vector3(2.5f, 0.45f, 0), 0L, this);
                    }
                    else
                    {
                        popup.GetData(friendPopupOptions, playerInfo, go.transform.position + new Vector3(2.5f, 0.45f, 0), 0L, this);
                    }
                    GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
                });
            }
        }
        else
        {
            // Rows outside the friend list never show the unread number.
            newMsg.gameObject.SetActive(false);
        }
        
        if (listType == FriendListType.Friend_MatchList)
        {
            // A recent player counts as a friend when their id appears in the cached friendsDatas;
            // each match adds to friendCount and shows the Delete child.
            bool isFriend = false;
            foreach (FriendData item in friendsDatas)
            {
                if (item.info.id == playerInfo.id)
                {
                    isFriend = true;
                    friendCount++;
                }
            }

			Transform deleteButton = go.transform.Find("Delete");
            deleteButton.gameObject.SetActive(isFriend);
                
			go.GetComponent<Button>().onClick.AddListener(delegate
            {
                GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
                UIManager.ShowUI(UIInfo.UserEventPopup, true);
                UserEventPopup popup = UIManager.GetController(UIInfo.UserEventPopup).GetComponent<UserEventPopup>();
                Vector3 position = go.transform.position + new Vector3(2.5f, 0.45f, 0);
                // The local player gets only ShowPlayerInfo, and non-friends get the add options;
                // both pass no owner. Offline and online friends get the friend option sets with
                // this panel as owner.
                if (playerInfo.id == Singleton<PlayerManager>.Instance.PlayerID)
                {
                    popup.GetData(selfPopupOptions, playerInfo, position, 0L, null);
                }
                else if (!isFriend)
                {
                    popup.GetData(recentlyFriendPopupOptions, playerInfo, position, 0L, null);
                }
                else if (playerInfo.state == PlayerState.Offline)
                {
                    popup.GetData(offlineFriendPopupOptions, playerInfo, position, 0L, this);
                }
                else
                {
                    popup.GetData(friendPopupOptions, playerInfo, position, 0L, this);
                }
            });
                
			// Rewritten after every recent row with the list size and the number of friends found
			// so far.
			recentlyNumberText.text = string.Format(StringManager.GetString("121617"), datas.Count, friendCount);
        }
	}

    #endregion
}
