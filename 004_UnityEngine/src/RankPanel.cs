/*
 * Shows the arena leaderboard as a scrolling list of rows: either the global top list held by
 * PlayerManager, or the player's friends plus the player, ranked by season or by week score.
 * Create finds the child objects, loads the row prefab and the three top-place icons, and wires
 * the four toggles and two scroll buttons. Show subscribes to rank and friend updates, requests
 * the friend list and turns on the remembered toggles, whose handlers call RefreshRank.
 * RefreshRank sends the global case to SetFriend and the friend case to SetFriendList; both reuse
 * the pooled rows in _allItems and fill each one through SetItem. Clicking a row opens a popup
 * whose actions depend on whether the clicked player is the player, a friend or neither.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngineExt;
using UnityEngine.UI;
using DG.Tweening;
using Protocols;
using Google.Protobuf.Collections;
using System.Runtime.CompilerServices;

/// <summary>
/// Toggle and button listeners are added once, in Create; Show and Hide add and remove only the two
/// PlayerManager event subscriptions.
/// </summary>
public class RankPanel : UIControllerBase {

    //排行榜类型
    private enum RankType
    {
        /// <summary>
        /// Global is the first member, so _currentRankType starts as Global before any toggle
        /// fires.
        /// </summary>
        Global,
        Friend
    }

    //切换模式按钮
    private Transform _tog;
    //切换周/赛季
    private Toggle _season;
    private Toggle _week;
    //切换全服/好友排行榜
    private Toggle _great;
    private Toggle _wine;
    //当前选中的周期开关与排行榜类型开关
    private Toggle _currentCycleToggle;
    private Toggle _currentTypeToggle;

    /// <summary>
    /// Parent of every row; rows are created under it and stay there while hidden.
    /// </summary>
    private Transform _scollView;
    private ScrollRect _scrollRect;
    /// <summary>
    /// Moved by the two scroll buttons, and reset to 1 by each toggle that turns on.
    /// </summary>
    private Scrollbar _sc;
    /// <summary>
    /// Summary line with the player's own place and score, written by SetFriendList and SetFriend.
    /// </summary>
    private Text _tex;

    private Transform _title;

    /// <summary>
    /// Row prefab loaded in Create; every row in _allItems is an instance of it.
    /// </summary>
    private GameObject _itemPior;
    /// <summary>
    /// The row marked as the player's own in the global view, either found in the list or appended
    /// after it by SetFriend.
    /// </summary>
    private GameObject _itemInstance;

    private Transform _return;
    private Transform _enter;

    //点击的条目
    private GameObject _clickItem;

    /// <summary>
    /// Player of the row clicked last; read by ShowUserEventPopup to pick the popup actions.
    /// </summary>
    private PlayerInfo _currentPlayerInfo;

    /// <summary>
    /// Pool of row objects. Rows are only added and hidden, never removed, so a shorter list leaves
    /// the extra rows inactive for reuse.
    /// </summary>
    private List<GameObject> _allItems = new List<GameObject>();
    //玩家排名
    private int _playerRanking, _desktopCount;

    /// <summary>
    /// Sprites for zero-based places 0 to 2, filled in Create; SetItem indexes it by ranking.
    /// </summary>
    private List<Sprite> _rankIconList = new List<Sprite>();

    //好友列表
    private RepeatedField<Protocols.FriendData> _friendList = new RepeatedField<Protocols.FriendData>();
    //按周积分排序的好友排行榜
    private RepeatedField<Protocols.FriendData> _weekFriendRank = new RepeatedField<Protocols.FriendData>();
    //按赛季积分排序的好友排行榜
    private RepeatedField<Protocols.FriendData> _seasonFriendRank = new RepeatedField<Protocols.FriendData>();

    /// <summary>
    /// Popup choices: a stranger gets add friend plus profile, the player's own row gets profile
    /// only, and a friend gets delete plus profile.
    /// </summary>
    private List<UserEventPopupType> addFriendTypes;
    private List<UserEventPopupType> playerProfileTypes;
    private List<UserEventPopupType> deleteFriendTypes;

    private RankType _currentRankType; //当前是哪个排行榜类型
    private Protocols.ScoreCycle _currentScoreCycle; //当前是哪个赛划类型
    /// <summary>
    /// Title height read in Create before the title is moved away, so Show can move it back.
    /// </summary>
    private float _titleStartPosY;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Create()
    {
        AspectRatioFitter _fitterNode = transform.Find("RankBg").GetComponent<AspectRatioFitter>();
        _fitterNode.enabled = true;
        base.Create();
        _tog = transform.Find("RankTog");
        _title = transform.Find("RankTitle");
        _season = _tog.Find("SeasonTog").GetComponent<Toggle>();
        _week = _tog.Find("WeekTog").GetComponent<Toggle>();
        _great = _tog.Find("GreatTog").GetComponent<Toggle>();
        _wine = _tog.Find("WineTog").GetComponent<Toggle>();
        _scrollRect = transform.Find("ScrollView").GetComponent<ScrollRect>();
        _scollView = transform.Find("Content");
        _sc = transform.Find("SC").GetComponent<Scrollbar>();
        // Rows are instantiated from this prefab on demand in SetFriendList and SetFriend.
        _itemPior = AssetManager.Load("Panel/RankItem") as GameObject;

        // Loads Image/rankicon1 through Image/rankicon3, one for each of the top three places.
        for(int i = 0; i < 3; i++)
        {
            _rankIconList.Add( AtlasManager.LoadSprite(("Image/rankicon") + $"{(i + 1)}") );
        }

        _tex = transform.Find("Stars").GetComponent<Text>();
        _return = transform.Find("Return");
        _enter = transform.Find("Enter");

        //添加玩家弹窗类型，1增加好友，2玩家信息面板
        addFriendTypes = new List<UserEventPopupType>()
        {
            UserEventPopupType.AddFriend,
            UserEventPopupType.ShowPlayerInfo
        };

        playerProfileTypes = new List<UserEventPopupType>()
        {
            UserEventPopupType.ShowPlayerInfo,
        };

        deleteFriendTypes = new List<UserEventPopupType>()
        {
            UserEventPopupType.DeleteFriend,
            UserEventPopupType.ShowPlayerInfo
        };

        // Listeners are registered here only once, so repeated Show calls do not stack toggle or
        // button handlers.
        AddListeners();

        foreach (GameObject item in _allItems)
        {
            item.transform.Find("Flag").gameObject.SetActive(false);
        }

        // The start height is read first, then the title is sent to -34, so Show has a place to
        // animate it back to.
        _titleStartPosY = _title.position.y;
        Utility.PanelTitleAnimation(_title, -34f, false);
    }

    //给按钮添加事件
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void AddListeners()
    {
        // Each handler receives the new isOn value; only the one turning on changes the current
        // state and redraws.
        _season.onValueChanged.AddListener(TogWantch);
        _week.onValueChanged.AddListener(TogWeekWatch);
        _great.onValueChanged.AddListener(TogGreatWatch);
        _wine.onValueChanged.AddListener(TogWineWatch);

        // Return scrolls to the start of the list, and Enter scrolls toward the player's own row.
        Button moveUp = _return.GetComponent<Button>();
        Button moveDown = _enter.GetComponent<Button>();

        moveUp.onClick.AddListener(OnMoveUpClicked);
        moveDown.onClick.AddListener(OnMoveDownClicked);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Show()
    {
        base.Show();
        // The friend list is requested on every show. Until the reply arrives, popups see an
        // empty _friendList.
        Utility.PanelTitleAnimation(_title, _titleStartPosY, true);
        RequestFriendList();

        // Keeps the player's global row marked when the panel reopens.
        if (_itemInstance != null)
        {
            if (!_itemInstance.transform.Find("Flag").gameObject.activeSelf)
            {
                _itemInstance.transform.Find("Flag").gameObject.SetActive(true);
            }
        }

        // Subscribed before the toggles are set below, so OnReceivedRankList is already registered
        // when RefreshRank calls UpdateTopRank.
        Singleton<PlayerManager>.Instance.onTopRank.AddListener(OnReceivedRankList);
        Singleton<PlayerManager>.Instance.onFriendNews.AddListener(OnFriendNews);

        // On the first show nothing is remembered, so the season cycle and the global type are the
        // defaults; later shows restore the last choice.
        if(_currentCycleToggle == null)
        {
            _currentCycleToggle = _season;
        }

        if(_currentTypeToggle == null)
        {
            _currentTypeToggle = _great;
        }

        // Setting isOn fires the toggle handlers, which refresh the list. If both toggles are
        // already on, no event fires, so the list is refreshed here.
        if (_currentCycleToggle.isOn && _currentTypeToggle.isOn)
        {
            RefreshRank(Protocols.GameSubMode.ArenaMode, _currentScoreCycle, _currentRankType);
        }
        _currentCycleToggle.isOn = true;
        _currentTypeToggle.isOn = true;

        // Turning the ScrollRect off and on runs its disable and enable steps again after the rows
        // were rebuilt.
        _scrollRect.enabled = false;
        _scrollRect.enabled = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RequestFriendList()
    {
        // The reply goes to OnReceiveAckFriendList, which ignores any list type other than
        // Friend_List.
        Protocols.ReqFriendList request = new Protocols.ReqFriendList();
        request.list_type = Protocols.FriendListType.Friend_List;
        Singleton<PlayerManager>.Instance.RequestAndReceiveMessage<Protocols.ReqFriendList, Protocols.AckFriendList>(request, OnReceiveAckFriendList, 5f);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnFriendNews(Protocols.NtfFriendNews ntfFriendNews)
    {
        // Only a friend change caused by an accepted request or an unfriend refetches the list;
        // other news and other operations leave it as it is.
        Protocols.FriendNews news = ntfFriendNews.news;
        if (news != Protocols.FriendNews.FriendChange)
        {
            return;
        }
        Protocols.FriendOperation operation = ntfFriendNews.friend_operation;
        if (operation == Protocols.FriendOperation.AcceptRequst || operation == Protocols.FriendOperation.Unfriend)
        {
            RequestFriendList();
        }
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Hide()
    {
        // Drops the subscriptions made in Show, so rank and friend updates stop redrawing a hidden
        // panel; toggle and button listeners stay.
        base.Hide();
        Utility.PanelTitleAnimation(_title, -34f, false);
        Singleton<PlayerManager>.Instance.onTopRank.RemoveListener(OnReceivedRankList);
        Singleton<PlayerManager>.Instance.onFriendNews.RemoveListener(OnFriendNews);
    }

    //按赛季积分和周积分分别对好友排行榜降序排序
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void FriendSort()
    {
        // Each pass bubbles the highest remaining score from the end down to index i. Swaps happen
        // only on a strictly higher score, so equal scores keep their order, and the player's
        // entry, appended last, stays below friends with the same score. Example: scores [20, 50,
        // 30] become [50, 20, 30] after the first pass and [50, 30, 20] after the second.
        Protocols.FriendData _tempRank;
        for (int i = 0; i < _seasonFriendRank.Count; i++)
        {
            for (int j = _seasonFriendRank.Count - 1; j > i; j--)
            {
                // Reads scoreDataOfSeason.score. The player's own entry gets this from the
                // player's score list, or an empty score when no ArenaMode entry exists.
                if (_seasonFriendRank[j].scoreDataOfSeason.score > _seasonFriendRank[j - 1].scoreDataOfSeason.score)
                {
                    _tempRank = _seasonFriendRank[j];
                    _seasonFriendRank[j] = _seasonFriendRank[j - 1];
                    _seasonFriendRank[j - 1] = _tempRank;
                }
            }
        }

        // The same sort over the week list; both lists hold the same entries, so one player can
        // sit at a different place in each.
        for (int i = 0; i < _weekFriendRank.Count; i++)
        {
            for (int j = _weekFriendRank.Count - 1; j > i; j--)
            {
                if (_weekFriendRank[j].scoreDataOfWeek.score > _weekFriendRank[j - 1].scoreDataOfWeek.score)
                {
                    _tempRank = _weekFriendRank[j];
                    _weekFriendRank[j] = _weekFriendRank[j - 1];
                    _weekFriendRank[j - 1] = _tempRank;
                }
            }
        }
    }

    //根据当前周期和排行榜类型刷新列表
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RefreshRank(Protocols.GameSubMode subMode, Protocols.ScoreCycle cycle, RankType rankType)
    {
        if (rankType == RankType.Global)
        {
            // Starts empty, so _desktopCount is 0 when PlayerManager holds nothing for ArenaMode
            // yet.
            RepeatedField<Protocols.TopRankInfo> topRank = new RepeatedField<Protocols.TopRankInfo>();
            if (subMode == Protocols.GameSubMode.ArenaMode)
            {
                // Asks PlayerManager to update its list, then draws whatever it already holds for
                // ArenaMode; an onTopRank event that follows redraws through OnReceivedRankList
                // while the global type is selected.
                Singleton<PlayerManager>.Instance.UpdateTopRank(Protocols.GameSubMode.ArenaMode, cycle);
                if (Singleton<PlayerManager>.Instance.TopRank.ContainsKey(Protocols.GameSubMode.ArenaMode))
                {
                    topRank = Singleton<PlayerManager>.Instance.TopRank[Protocols.GameSubMode.ArenaMode];
                    SetFriend(topRank, Protocols.GameSubMode.ArenaMode, cycle);
                }
            }
            else
            {
                // Any other sub mode draws nothing and leaves the rows from the previous draw in
                // place.
                Debug.LogError("RankPanel: unsupported sub mode");
            }
            _desktopCount = topRank.Count;
        }
        else if (rankType == RankType.Friend)
        {
            // Draws the lists as OnReceiveAckFriendList last built them; that method sorts but
            // does not redraw, so a newer reply shows only on the next refresh.
            if (cycle == Protocols.ScoreCycle.ScoreSeason)
            {
                SetFriendList(_seasonFriendRank, cycle);
            }
            else if (cycle == Protocols.ScoreCycle.ScoreWeek)
            {
                SetFriendList(_weekFriendRank, cycle);
            }
            // Both friend lists hold the same entries, so the season count is also the week count.
            _desktopCount = _seasonFriendRank.Count;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnReceivedRankList(Protocols.GameSubMode subMode)
    {
        // A global reply that arrives under the friend type is not drawn over the friend list.
        if (_currentRankType != RankType.Global)
        {
            return;
        }
        // Draws with the currently selected cycle, whichever cycle the reply was requested for.
        _desktopCount = Singleton<PlayerManager>.Instance.TopRank[subMode].Count;
        RepeatedField<Protocols.TopRankInfo> topRank = Singleton<PlayerManager>.Instance.TopRank[subMode];
        SetFriend(topRank, subMode, _currentScoreCycle);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetFriendList(RepeatedField<Protocols.FriendData> friendList, Protocols.ScoreCycle cycle)
    {
        // Fills one row per entry in the given order, which FriendSort has already set, so entry i
        // is place i + 1.
        string name = string.Empty;
        int level = 0;
        string paintPath = string.Empty;
        string avatarPath = string.Empty;
        int score = 0;
        int ranking = 0;
        //移除无关items
        for (int i = friendList.Count; i < _allItems.Count; i++)
        {
            // Starting at friendList.Count hides the rows past the list; with an empty list every
            // row is hidden, including one appended by SetFriend.
            _allItems[i].SetActive(false);
        }
        //得到附加项数量
        while (_allItems.Count < friendList.Count)
        {
            // New rows are made only when the pool is short; passing false to SetParent keeps the
            // prefab's local layout.
            GameObject item = GameObject.Instantiate<GameObject>(_itemPior);
            item.transform.SetParent(_scollView, false);
            _allItems.Add(item);
        }

        for (int i = 0; i < friendList.Count; i++)
        {
            int index = i;
            
            //激活item
            _allItems[index].SetActive(true);

            //自己标识
            Transform flag = _allItems[index].transform.Find("Flag");
            // Flag and button are reset on every row because pooled rows keep the state of their
            // last use.
            flag.gameObject.SetActive(false);

            //分数
            Text scoreText = _allItems[index].transform.Find("Score").GetComponent<Text>();

            var info = friendList[index].info;
            _allItems[index].GetComponent<Button>().enabled = true;
            _allItems[index].GetComponent<Button>().onClick.RemoveAllListeners();
            _allItems[index].GetComponent<Button>().onClick.AddListener(() =>
            {
                // The closure keeps the row's own entry, so a friend list rebuilt shorter
                // since the draw is not indexed past its end.
                _clickItem = _allItems[index];
                _currentPlayerInfo = info;
                ShowUserEventPopup();
                GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
            });

            // The player's own row shows the flag and cannot be clicked.
            if (info.id == Singleton<PlayerManager>.Instance.PlayerID)
            {
                flag.gameObject.SetActive(true);
                _allItems[index].GetComponent<Button>().enabled = false;
            }

            name = info.name;
            level = info.level;
            // With no paint id, the vehicle's aircraft icon is used; otherwise the paint's icon is
            // used.
            if (string.IsNullOrEmpty(info.paint_id))
            {
                paintPath = ConfigManager.GetAircraftConfig(info.vehicle_id).Icon;
            }
            else
            {
                PaintConfig config = ConfigManager.GetPaintConfig(info.paint_id);
                paintPath = config.Icon;
            }
            avatarPath = info.avatar;

            if (cycle == ScoreCycle.ScoreWeek)
            {
                score = friendList[i].scoreDataOfWeek.score;
                int r = friendList[i].scoreDataOfWeek.rating;
                // A rating whose percent is 100 hides the score text's parent; any other rating
                // shows it and colours it through SetTOPTextColor. SetItem later writes the plain
                // score into the same Score text.
                if (Utility.GetPercent(r) == 100)
                {
                    scoreText.transform.parent.gameObject.SetActive(false);
                }
                else
                {
                    scoreText.transform.parent.gameObject.SetActive(true);
                    Utility.SetTOPTextColor(scoreText, Utility.GetPercent(r), Utility.GetRankString(r));
                }
            }
            else if (cycle == ScoreCycle.ScoreSeason)
            {
                score = friendList[i].scoreDataOfSeason.score;
                int r = friendList[i].scoreDataOfSeason.rating;
                if (Utility.GetPercent(r) == 100)
                {
                    scoreText.transform.parent.gameObject.SetActive(false);
                }
                else
                {
                    scoreText.transform.parent.gameObject.SetActive(true);
                    Utility.SetTOPTextColor(scoreText, Utility.GetPercent(r), Utility.GetRankString(r));
                }
            }
            
            // ranking stays zero-based for SetItem, while the summary shows ranking + 1; for
            // example, the third entry shows place 3.
            ranking = i;
            //自己的分数和个人排名
            if (info.id == Singleton<PlayerManager>.Instance.PlayerID)
            {
                // If the player is not in the list, _playerRanking and _tex keep their earlier
                // values.
                _playerRanking = ranking + 1;
                _tex.text = string.Format(StringManager.GetString("STR_NUM_POINTS"),
                    Utility.ColorText(Palette.Yellow_Common, _playerRanking.ToString()),
                    Utility.ColorText(Palette.Yellow_Common, score.ToString()));
            }

            SetItem(_allItems[i], name, level, paintPath, avatarPath, score, ranking);

        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetFriend(RepeatedField<Protocols.TopRankInfo> friendList, Protocols.GameSubMode subMode, Protocols.ScoreCycle cycle)
    {
        // Draws the global list in the order received, with row i as place i + 1. It then fills
        // the player's summary and, when the player is not in the list, adds one extra own row.
        bool haveSelf = false;
        string name = string.Empty;
        int level = 0;
        string paintPath = string.Empty;
        string avatarPath = string.Empty;
        int score = 0;
        int ranking = 0;

        // Here the pool grows before the extra rows are hidden, the reverse of SetFriendList; both
        // end with exactly friendList.Count active rows.
        while (_allItems.Count < friendList.Count)
        {
            GameObject item = GameObject.Instantiate<GameObject>(_itemPior);
            item.transform.SetParent(_scollView, false);
            _allItems.Add(item);
        }

        for (int i = friendList.Count; i < _allItems.Count; i++)
        {
            _allItems[i].SetActive(false);
        }

        // An empty list clears the summary and adds no own row; every pooled row is already hidden
        // by the loop above.
        if (friendList.Count == 0)
        {
            _tex.text = string.Empty;
            return;
        }

        for (int i = 0; i < friendList.Count; i++)
        {
            int index = i;
            _allItems[index].SetActive(true);

            _allItems[index].transform.Find("Flag").gameObject.SetActive(false);
            // ScoreText is hidden on every global row.
            _allItems[index].transform.Find("ScoreText").gameObject.SetActive(false);

            var info = friendList[index].player_info;
            _allItems[index].GetComponent<Button>().enabled = true;
            _allItems[index].GetComponent<Button>().onClick.RemoveAllListeners();

            // Unlike the friend view, the player's own row stays clickable here and opens the
            // profile-only popup.
            if (info.id == Singleton<PlayerManager>.Instance.PlayerID)
            {
                haveSelf = true;
                _itemInstance = _allItems[index];
                _itemInstance.transform.Find("Flag").gameObject.SetActive(true);
            }

            // The closure reads friendList[index] at click time from the collection passed in, not
            // from a copy taken now.
            _allItems[index].GetComponent<Button>().onClick.AddListener(() =>
            {
                _clickItem = _allItems[index];
                _currentPlayerInfo = friendList[index].player_info;
                ShowUserEventPopup();
                GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
            });

            name = info.name;
            level = info.level;
            if (string.IsNullOrEmpty(info.paint_id))
            {
                paintPath = ConfigManager.GetAircraftConfig(info.vehicle_id).Icon;
            }
            else
            {
                PaintConfig config = ConfigManager.GetPaintConfig(info.paint_id);
                paintPath = config.Icon;
            }
            avatarPath = info.avatar;
            score = friendList[index].score;
            ranking = index;
            SetItem(_allItems[index], name, level, paintPath, avatarPath, score, ranking);
        }

        // The player's own details come from PlayerManager rather than from the list, so they are
        // ready for an appended row.
        name = Singleton<PlayerManager>.Instance.PlayerInfo.name;
        level = Singleton<PlayerManager>.Instance.PlayerInfo.level;
        if (string.IsNullOrEmpty(Singleton<PlayerManager>.Instance.PlayerInfo.paint_id))
        {
            paintPath = ConfigManager.GetAircraftConfig(Singleton<PlayerManager>.Instance.PlayerInfo.vehicle_id).Icon;
        }
        else
        {
            PaintConfig config = ConfigManager.GetPaintConfig(Singleton<PlayerManager>.Instance.PlayerInfo.paint_id);
            paintPath = config.Icon;
        }
        avatarPath = Singleton<PlayerManager>.Instance.PlayerInfo.avatar;
        // Season reads TotalScoreDataList and week reads WeekScoreDataList; the last entry for
        // subMode wins, and the score stays 0 if none matches.
        RepeatedField<ScoreData> tmp = Singleton<PlayerManager>.Instance.TotalScoreDataList;
        if (cycle == ScoreCycle.ScoreWeek)
        {
            tmp = Singleton<PlayerManager>.Instance.WeekScoreDataList;
        }
        score = 0;
        for (int i = 0; i < tmp.Count; i++)
        {
            if (tmp[i].sub_mode == subMode)
            {
                score = tmp[i].score;
            }
        }
        // GetRankNum's result is stored and shown as it comes; -1 shows the STR_NONE text, and
        // SetItem then labels the row with its fixed text instead of a number.
        ranking = Singleton<PlayerManager>.Instance.GetRankNum(friendList);
        _playerRanking = ranking;
        if (ranking == -1)
        {
            _tex.text = string.Format(StringManager.GetString("STR_NUM_POINTS"),
                Utility.ColorText(Palette.Yellow_Common, StringManager.GetString("STR_NONE")),
                Utility.ColorText(Palette.Yellow_Common, score.ToString()));
        }
        else
        {
            _tex.text = string.Format(StringManager.GetString("STR_NUM_POINTS"),
                Utility.ColorText(Palette.Yellow_Common, ranking.ToString()),
                Utility.ColorText(Palette.Yellow_Common, score.ToString()));
        }
        // When the player is not among the rows, one row is appended after the list: the pooled
        // row at friendList.Count, just hidden above, or a new one. It is flagged and unclickable,
        // and because it sits in the pool, the next draw resets it like any other row.
        if (!haveSelf)
        {
            if (_allItems.Count > friendList.Count)
            {
                _itemInstance = _allItems[friendList.Count];
                _allItems[friendList.Count].gameObject.SetActive(true);
            }
            else
            {
                _itemInstance = GameObject.Instantiate<GameObject>(_itemPior);
                _allItems.Add(_itemInstance);
            }

            _itemInstance.transform.Find("Flag").gameObject.SetActive(true);
            _itemInstance.GetComponent<Button>().enabled = false;
            // A new row needs a parent; a reused row is already under _scollView.
            _itemInstance.transform.SetParent(_scollView, false);
            SetItem(_itemInstance, name, level, paintPath, avatarPath, score, ranking);
        }
    }

    /// <summary>
    /// Fills one row, with ranking zero-based. Values 0 to 2 show the matching icon from
    /// _rankIconList; 3 and up show ranking + 1 as text (ranking 5 shows 6); -1 shows a fixed
    /// label.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetItem(GameObject obj, string srt, int level, string paint, string head, int score, int ranking)
    {
        //玩家姓名
        obj.transform.Find("Name").GetComponent<Text>().text = srt;
        //等级
        obj.transform.Find("Level").GetComponent<Text>().text = level.ToString();
        //涂装
        if (paint != null)
        {
            // A null paint path leaves the row's previous sprite in place.
            obj.transform.Find("RankIcon/RankSprite").GetComponent<Image>().overrideSprite = AtlasManager.LoadSprite(paint);
        }

        // The avatar sprite comes from the avatar config looked up by the head string.
        AvatarConfig pconfig = ConfigManager.GetAvatarConfig(head);
        //头像
        obj.transform.Find("HeadMask/Head").GetComponent<Image>().overrideSprite =
            AtlasManager.LoadSprite(pconfig.IcoPath);
        //分数
        obj.transform.Find("Score").GetComponent<Text>().text = score.ToString();

        //排名图标
        if (ranking >= 3)
        {
            obj.transform.Find("Rank").gameObject.SetActive(true);
            obj.transform.Find("RankIcon").gameObject.SetActive(false);
            obj.transform.Find("Rank").GetComponent<Text>().text = (ranking + 1).ToString();
        }
        else if (ranking != -1)
        {
            obj.transform.Find("Rank").gameObject.SetActive(false);
            obj.transform.Find("RankIcon").gameObject.SetActive(true);
            obj.transform.Find("RankIcon").GetComponent<Image>().overrideSprite = _rankIconList[ranking];
        }
        else
        {
            obj.transform.Find("Rank").gameObject.SetActive(true);
            obj.transform.Find("RankIcon").gameObject.SetActive(false);
            obj.transform.Find("Rank").GetComponent<Text>().text = "你";
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnMoveUpClicked()
    {
        // 1 is the same end that each toggle resets the bar to when the list changes.
        _sc.value = 1;
        GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnMoveDownClicked()
    {
        float OneHpos;
        float downVal;

        GameMain.PlaySound(GlobalVar.AudioId.Inside, false);
        // Each of the _desktopCount rows counts as 139 units.
        int actionHeight = _desktopCount * 139;

        // With no rank, or the last place, the bar goes to 0 only when the rows plus one more
        // exceed 646. Four rows give 556 + 139 = 695, so the bar moves; three rows give 417 + 139
        // = 556, so it stays.
        if (_playerRanking == -1 || _playerRanking == _desktopCount)
        {
            if (actionHeight + 139 > 646)
            {
                _sc.value = 0;
            }
        }
        else if (_playerRanking > 4)
        {
            // Places after the fourth are mapped linearly, each one moving the bar by 1/(count -
            // 4.65). With 20 rows and place 10, the step is 1/15.35 ≈ 0.065, and the value is 1 -
            // 6 × 0.065 ≈ 0.61.
            OneHpos = 1.0f / (_desktopCount - 4.65f);
            downVal = 1 - (_playerRanking - 4f) * OneHpos;
            _sc.value = downVal;
        }
        else
        {
            // Place 4 or lower keeps the bar at 1.
            _sc.value = 1;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ShowUserEventPopup()
    {
        bool isFriend = false;
        UserEventPopup _userEventPopup;
        Vector3 pos;

        // The popup is shown before its controller is fetched, and it is placed just off the
        // clicked row.
        UIManager.ShowUI(UIInfo.UserEventPopup, true);
        _userEventPopup = UIManager.GetController(UIInfo.UserEventPopup).GetComponent<UserEventPopup>();
        pos = _clickItem.transform.position + new Vector3(20f, 3f, 0f);

        // _friendList is the last friend-list reply and never contains the player's own entry,
        // which is added only to the rank lists.
        foreach (var item in _friendList)
        {
            if (item.info.id == _currentPlayerInfo.id)
            {
                isFriend = true;
                break;
            }
        }

        // The self check comes first, so the player's own row always gets the profile-only popup.
        if (_currentPlayerInfo.id == Singleton<PlayerManager>.Instance.PlayerID)
        {
            _userEventPopup.GetData(playerProfileTypes, _currentPlayerInfo, pos, 0L, null);
        }
        else if (!isFriend)
        {
            //可以添加好友和玩家资料
            _userEventPopup.GetData(addFriendTypes, _currentPlayerInfo, pos, 0L, null);
        }
        else
        {
            //可以删除好友和玩家资料
            _userEventPopup.GetData(deleteFriendTypes, _currentPlayerInfo, pos, 0L, null);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void TogWantch(bool used)
    {
        Text _seasonTexts;
        ConstConfig config;
        // The season label is rewritten from the current season number on every change, on or off.
        _seasonTexts = _season.transform.Find("Image").GetComponent<Text>();
        config = ConfigManager.GetConstConfig();
        _seasonTexts.text = string.Format(StringManager.GetString("STR_ASSETS_TITLE"), ("S") + config.CurrentSeasonNo + ("S"));
        // The toggle turning on remembers itself for the next Show, resets the scroll, enlarges
        // its label to 60 and redraws; turning off only shrinks the label to 42 at 0.3 alpha.
        if (used)
        {
            _sc.value = 1;
            _currentCycleToggle = _season;
            _currentScoreCycle = Protocols.ScoreCycle.ScoreSeason;
            Utility.SetFontSizeAnimAndColor(_seasonTexts, 60, new Color(1f, 1f, 1f, 1f));
            RefreshRank(Protocols.GameSubMode.ArenaMode, _currentScoreCycle, _currentRankType);
        }
        else
        {
            Utility.SetFontSizeAnimAndColor(_seasonTexts, 42, new Color(1f, 1f, 1f, 0.3f));
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void TogWeekWatch(bool used)
    {
        Text _weekTexts;
        _weekTexts = _week.transform.Find("Image").GetComponent<Text>();
        // Same pattern as the season toggle, for the week cycle; the label text is not rewritten
        // here.
        if (used)
        {
            _sc.value = 1;
            _currentScoreCycle = Protocols.ScoreCycle.ScoreWeek;
            _currentCycleToggle = _week;
            Utility.SetFontSizeAnimAndColor(_weekTexts, 60, new Color(1f, 1f, 1f, 1f));
            RefreshRank(Protocols.GameSubMode.ArenaMode, _currentScoreCycle, _currentRankType);
        }
        else
        {
            Utility.SetFontSizeAnimAndColor(_weekTexts, 42, new Color(1f, 1f, 1f, 0.3f));
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void TogGreatWatch(bool used)
    {
        Text _greatTexts;
        _greatTexts = _great.transform.Find("Image").GetComponent<Text>();
        // Selecting the global type keeps the current cycle and redraws with it.
        if (used)
        {
            _sc.value = 1;
            _currentRankType = RankType.Global;
            _currentTypeToggle = _great;
            Utility.SetFontSizeAnimAndColor(_greatTexts, 60, new Color(1f, 1f, 1f, 1f));
            RefreshRank(Protocols.GameSubMode.ArenaMode, _currentScoreCycle, _currentRankType);
        }
        else
        {
            Utility.SetFontSizeAnimAndColor(_greatTexts, 42, new Color(1f, 1f, 1f, 0.3f));
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void TogWineWatch(bool used)
    {
        Text _wineTexts;
        _wineTexts = _wine.transform.Find("Image").GetComponent<Text>();
        // Selecting the friend type draws the friend lists already held; it does not request a new
        // list.
        if (used)
        {
            _sc.value = 1;
            _currentRankType = RankType.Friend;
            _currentTypeToggle = _wine;
            Utility.SetFontSizeAnimAndColor(_wineTexts, 60, new Color(1f, 1f, 1f, 1f));
            RefreshRank(Protocols.GameSubMode.ArenaMode, _currentScoreCycle, _currentRankType);
        }
        else
        {
            Utility.SetFontSizeAnimAndColor(_wineTexts, 42, new Color(1f, 1f, 1f, 0.3f));
        }
    }
    //获取到好友列表
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnReceiveAckFriendList(Protocols.AckFriendList ack)
    {
        if (ack.list_type != Protocols.FriendListType.Friend_List)
        {
            return;
        }

        // Keeps the reply's own collection, used only for the friend check in ShowUserEventPopup.
        _friendList = ack.friend_list;

        // Both lists are rebuilt from scratch and hold the same FriendData objects, which are then
        // sorted separately.
        _weekFriendRank.Clear();
        _seasonFriendRank.Clear();
        for (int i = 0; i < ack.friend_list.Count; i++)
        {
            _weekFriendRank.Add(ack.friend_list[i]);
            _seasonFriendRank.Add(ack.friend_list[i]);
        }

        //自己的周积分和赛季积分
        ScoreData seasonData = new ScoreData();
        // If no ArenaMode entry exists, the new empty ScoreData is kept, and its score reads as
        // the protobuf default of 0.
        ScoreData weekData = new ScoreData();
        RepeatedField<ScoreData> _weeklyScores = Singleton<PlayerManager>.Instance.WeekScoreDataList;
        RepeatedField<ScoreData> _seasonScores = Singleton<PlayerManager>.Instance.TotalScoreDataList;
        // If there are several ArenaMode entries, the last one wins.
        for (int i = 0; i < _weeklyScores.Count; i++)
        {
            if (_weeklyScores[i].sub_mode == GameSubMode.ArenaMode)
            {
                weekData = _weeklyScores[i];
            }
        }
        for (int i = 0; i < _seasonScores.Count; i++)
        {
            if (_seasonScores[i].sub_mode == GameSubMode.ArenaMode)
            {
                seasonData = _seasonScores[i];
            }
        }

        //把自己加入好友排行榜
        Protocols.FriendData self = new Protocols.FriendData();
        // The player gets a fresh FriendData added to both rank lists, after the friends.
        self.info = Singleton<PlayerManager>.Instance.PlayerInfo;
        self.scoreDataOfSeason = seasonData;
        self.scoreDataOfWeek = weekData;
        _weekFriendRank.Add(self);
        _seasonFriendRank.Add(self);

        // Sorting happens here, but the rows are redrawn only on the next RefreshRank.
        FriendSort();
    }
}
