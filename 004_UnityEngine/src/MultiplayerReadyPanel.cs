/*
 * Drives the team lobby screen shown before a multiplayer match. It fills fixed member slots from
 * the team's battle info, shows the local player's day and week score data, and lets the owner
 * start matchmaking while other members mark themselves ready. GetTeamData supplies the team id,
 * owner, member list and sub mode that the later match, ready, invite, chat and quit requests
 * read. Server pushes arrive through PlayerManager events subscribed in Show and removed in Hide:
 * team changes redraw the slots, chat notices show a fading bubble in the sender's slot, and match
 * replies move the panel into or out of its matching state. While matching, UpdateChild advances
 * the elapsed time, reveals the cancel button for the owner and restarts the looping progress
 * animation.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Google.Protobuf.Collections;
using Protocols;
using UnityEngineExt;
using UnityEngine.EventSystems;
using System.Linq;

public class MultiplayerReadyPanel : UIControllerBase
{
    private Transform _titleTF;
    private Button _hangarBtn;
    private Button _chatBtn;
    private Button _matchBtn;
    private Transform _matchProgressNodeTF;
    private Text _matchTipsText;
    private Text _matchModeText;
    private Button _cancelBtn;
    private Text _matchDurationText;
    private Text _matchWaitText;

    private Transform _progressNodeTF;
    private Image _progressBarLeftImage;
    private Image _progressBarRightImage;
    private Transform _chatPanelTF;
    private Transform _chatListTF;
    private Text _seasonText;
    private Text _seasonDateText;
    private Button _seasonRewardBtn;
    private Transform _rewardInfoTF;
    private Button _rewardInfoCloseBtn;
    private Text _rewardInfoText;
    private Text _dayRankText;

    private Button _dayChartBtn;
    private Text _dayScoreText;
    private Text _weekScoreText;
    private Text _weekRankText;
    private Button _weekChartBtn;
    private Text _matchRoundText;
    private Text _firstCountText;
    private Text _dayBattleCountText;

    /// <summary>
    /// Quick chat texts read once by InitChat during Create; OnClickButton_MyVoice turns each entry
    /// into one clickable list item.
    /// </summary>
    private List<string> _chatStringList = new List<string>();

    /// <summary>
    /// Team state written by GetTeamData and OnTeamInfoChanged. QuestTeamLocalBattleInfo is set
    /// only in RefreshQuestTeam, to the entry whose id matches the local player, and stays null
    /// until then; SendBattleInfoChange checks for that null.
    /// </summary>
    private long QuestTeamTeamId;
    private RepeatedField<PlayerBattleInfo> QuestTeamBattleInfoList;
    private PlayerBattleInfo QuestTeamLocalBattleInfo;
    private long QuestOwner;
    private GameSubMode CurSubMode;

    /// <summary>
    /// Map picked through the map toggles; null until a toggle turns on, and read only by
    /// EnterSingleMatch to fill the request's map id.
    /// </summary>
    private MapConfig _mapChooseConfig;

    /// <summary>
    /// Player id to slot transform, so a chat notice can find its sender's slot. It is cleared only
    /// in GetTeamData, so redraws from OnTeamInfoChanged overwrite or add ids but never remove
    /// them.
    /// </summary>
    private Dictionary<long, Transform> _playerItemTFDict = new Dictionary<long, Transform>();
    /// <summary>
    /// Slot transforms in child order, filled in Create; RefreshQuestTeam indexes entries 0 to 3.
    /// </summary>
    private List<Transform> _playerItemList = new List<Transform>();

    /// <summary>
    /// Shared action list for the user popup, rebuilt inside each friend list reply before the
    /// popup opens.
    /// </summary>
    private List<UserEventPopupType> _eventList = new List<UserEventPopupType>();

    private bool _isInit;
    private float _matchTime;
    /// <summary>
    /// Set on a successful match reply, cleared by Show and by OnQuestChannelRespond; while true,
    /// UpdateChild counts match time.
    /// </summary>
    private bool _isMatching;
    /// <summary>
    /// Decided in GetTeamData by comparing the owner id with the local player id; it selects the
    /// match or ready handler and whether the cancel button is revealed.
    /// </summary>
    private bool _isOwner;
    private bool _isOptionToggleOn;
    /// <summary>
    /// Counts only while matching as owner with the cancel button still hidden; reset to zero once
    /// the button shows.
    /// </summary>
    private float _cancelShowTimer;
    private float _cancelShowDelay;
    private GameSubModeConfig _gameSubModeConfig;
    /// <summary>
    /// UpdateChild starts a new animation cycle on any frame this is true.
    /// PlayMatchProgressAnimation clears it at the start and sets it again at the end of its chain,
    /// so only one cycle runs at a time.
    /// </summary>
    private bool _canPlayProgressAnim;
    private Tween _progressBarAnimationTween;
    private Tween _matchProgressAnimationTween;
    /// <summary>
    /// Accumulates every frame, matching or not; a new random tip is shown each time it reaches
    /// five seconds.
    /// </summary>
    private float _tipsTimer;
    /// <summary>
    /// World Y of the title, captured in Create before the title is first animated, and passed back
    /// to PanelTitleAnimation in Show.
    /// </summary>
    private float _titlePosY;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Create()
    {
        //背景适配
        AspectRatioFitter aspectRatioFitter = transform.Find("ExpandNode").GetComponent<AspectRatioFitter>();
        aspectRatioFitter.enabled = true;

        base.Create();
        // Loads the quick chat strings here, once per Create, so the chat list built later has its
        // texts.
        InitChat();

        _titleTF = transform.Find("Title");
        _hangarBtn = _titleTF.Find("_hangarBtn").GetComponent<Button>();
        _chatBtn = _titleTF.Find("_chatBtn").GetComponent<Button>();
        _matchProgressNodeTF = transform.Find("MatchProgressNode");
        _matchTipsText = _matchProgressNodeTF.Find("_matchStateText").GetComponent<Text>();
        _matchModeText = _matchProgressNodeTF.Find("_matchTimeText").GetComponent<Text>();
        _cancelBtn = _matchProgressNodeTF.Find("_cancelBtn").GetComponent<Button>();
        _matchBtn = _titleTF.Find("_matchBtn").GetComponent<Button>();
        _matchRoundText = _matchBtn.transform.Find("_matchRoundText").GetComponent<Text>();
        _matchDurationText = _matchProgressNodeTF.Find("_matchDurationText").GetComponent<Text>();
        _matchWaitText = _matchProgressNodeTF.Find("_matchWaitText").GetComponent<Text>();

        // The two fill images under this node are the halves of the matching progress bar that
        // PlayMatchProgressAnimation drives and rotates.
        _progressNodeTF = _matchProgressNodeTF.Find("ChatNode");
        _progressBarLeftImage = _progressNodeTF.Find("ChatProgressBarLeft").GetComponent<Image>();
        _progressBarRightImage = _progressNodeTF.Find("ChatProgressBarRight").GetComponent<Image>();

        _chatPanelTF = transform.Find("PlateNode");
        _chatListTF = transform.Find("RightItemExpandNode");
        Transform playerListTF = transform.Find("PlayerListNode");
        _seasonText = transform.Find("_guildNameText").GetComponent<Text>();
        _seasonDateText = _seasonText.transform.Find("_versionText").GetComponent<Text>();
        _seasonRewardBtn = _seasonDateText.transform.Find("_rightItemExpandNodeTriggerBtn").GetComponent<Button>();
        _dayScoreText = transform.Find("_rightItemLifeText").GetComponent<Text>();
        _dayRankText = transform.Find("_rightItemNode2WeekText").GetComponent<Text>();
        _dayChartBtn = transform.Find("_leftItemExpandNodeTriggerBtn").GetComponent<Button>();
        _weekScoreText = transform.Find("_rightItemDayText").GetComponent<Text>();
        _weekRankText = transform.Find("_rightItemScoreText").GetComponent<Text>();
        _weekChartBtn = transform.Find("_weekChartBtn").GetComponent<Button>();
        _firstCountText = transform.Find("_firstCountText").GetComponent<Text>();
        _dayBattleCountText = transform.Find("_dayBattleCountText").GetComponent<Text>();
        _rewardInfoTF = transform.Find("RightItemExpandNode2");
        _rewardInfoCloseBtn = _rewardInfoTF.Find("_rewardBtn").GetComponent<Button>();
        _rewardInfoText = _rewardInfoTF.Find("_rightItemNode2DayText").GetComponent<Text>();

        // One slot per child of PlayerListNode, looked up by the name nameof yields, so the
        // children must be named "_playerItemList0", "_playerItemList1" and so on; a child with
        // any other name adds null. RefreshQuestTeam reads indexes 0 to 3, so at least four such
        // children are needed.
        for (int i = 0; i < playerListTF.childCount; ++i)
        {
            _playerItemList.Add(playerListTF.Find(nameof(_playerItemList) + i));
        }

        RegisterButtonEvents();
        UIManager.SetPanelToPop(_chatPanelTF);
        UIManager.SetPanelToPop(_matchProgressNodeTF);
        InitChooseList();
        // Read before PanelTitleAnimation runs with -34 below, so the value is the title's
        // starting position.
        _titlePosY = _titleTF.transform.position.y;
        Utility.PanelTitleAnimation(_titleTF, -34, false);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RegisterButtonEvents()
    {
        // Buttons whose handlers never change are wired once here; the match button is wired in
        // GetTeamData, because its handler depends on who owns the team.
        _hangarBtn.onClick.AddListener(OnClickButton_Hangar);
        _chatBtn.onClick.AddListener(OnClickButton_MyVoice);
        _cancelBtn.onClick.AddListener(OnClickButton_CancelQuitMatch);
        _chatPanelTF.GetComponent<Button>().onClick.AddListener(OnClickButton_CloseMyVoice);
        _dayChartBtn.onClick.AddListener(OnClickButton_DayChart);
        _weekChartBtn.onClick.AddListener(OnClickButton_WeekChart);
        _seasonRewardBtn.onClick.AddListener(OnClickButton_Reward);
        _rewardInfoCloseBtn.onClick.AddListener(OnClickButton_CloseReward);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Show()
    {
        base.Show();
        Utility.PanelTitleAnimation(_titleTF, _titlePosY, true);
        GlobalData.windowType = WindowType.MultiplayerReadyPanel;
        // Uses the sub mode from the last GetTeamData call; before any call CurSubMode is the
        // enum's default value.
        ShowSelfGongxun(CurSubMode);
        _isMatching = false;

        _hangarBtn.interactable = true;
        // Runs on each Show so a profile changed while the panel was hidden is reported to the
        // team.
        SendBattleInfoChange();

        // These subscriptions are removed in Hide; keeping each Show paired with a Hide leaves one
        // subscription per handler instead of stacking duplicates.
        Singleton<PlayerManager>.Instance.onTeamChat.AddListener(OnTeamChatHandle);
        Singleton<PlayerManager>.Instance.onTeamInfoChanged.AddListener(OnTeamInfoChanged);
        Singleton<PlayerManager>.Instance.onTeamMatch.AddListener(OnTeamMatch);
        Singleton<PlayerManager>.Instance.onMatchError.AddListener(OnQuestChannelRespond);
        ShowRewardInfo();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Hide()
    {
        base.Hide();
        Utility.PanelTitleAnimation(_titleTF, -34, false);

        // Team info changes are unsubscribed through RemoveTeamInfoChangedListener; the other
        // three handlers are removed directly.
        Singleton<PlayerManager>.Instance.onTeamChat.RemoveListener(OnTeamChatHandle);
        RemoveTeamInfoChangedListener();
        Singleton<PlayerManager>.Instance.onTeamMatch.RemoveListener(OnTeamMatch);
        Singleton<PlayerManager>.Instance.onMatchError.RemoveListener(OnQuestChannelRespond);

        // Stops the bar tweens and, through DOKill on the transform, any DORotate still running,
        // so no completion callback restarts the animation on a hidden panel.
        _progressBarAnimationTween.Kill();
        _matchProgressAnimationTween.Kill();
        _progressNodeTF.DOKill();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void UpdateChild()
    {
        base.UpdateChild();

        // The B key toggles the "_debugNode" child on every frame it is pressed, matching or not.
        if (Input.GetKeyDown(KeyCode.B))
        {
            Transform debugNode = transform.Find("_debugNode");
            debugNode.gameObject.SetActive(!debugNode.gameObject.activeSelf);
        }

        if (_isMatching)
        {
            // The cancel button shows only for the owner, and only after the accumulated smooth
            // delta time exceeds _cancelShowDelay; OnTeamMatch hides it first when matching
            // starts.
            if (_isOwner && transform.gameObject.activeSelf && !_cancelBtn.gameObject.activeSelf)
            {
                _cancelShowTimer += Time.smoothDeltaTime;
                if (_cancelShowTimer > _cancelShowDelay)
                {
                    _cancelBtn.gameObject.SetActive(true);
                    _cancelShowTimer = 0f;
                }
            }
            // Elapsed match time grows by smoothed frame time and is redrawn each frame;
            // OnQuestChannelRespond resets it to zero.
            _matchTime += Time.smoothDeltaTime;
            _matchDurationText.text = Utility.GetTimeStr(_matchTime, true, true);
        }

        if (_canPlayProgressAnim)
        {
            PlayMatchProgressAnimation();
        }

        // Uses the plain frame delta: for example, at 60 frames per second about 300 frames pass
        // before the check becomes true and the timer resets to zero.
        _tipsTimer += Time.deltaTime;
        if (_tipsTimer - 5f >= 0f)
        {
            ShowRandomTips();
            _tipsTimer = 0f;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ShowRewardInfo()
    {
        ConstConfig constConfig = ConfigManager.GetConstConfig();
        // The localized format gets two arguments, the per-day round limit and the accumulated
        // round limit from the constant config.
        _rewardInfoText.text = string.Format(StringManager.GetString("ID_scoreRoundTips"), constConfig.ScoreRoundPerDay, constConfig.ScoreRoundAccumulated);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ShowRandomTips()
    {
        string[] tipsIds = ConfigManager.GetTipsIds();
        // Random.Range with int arguments excludes the upper bound, so index runs from 0 to Length
        // - 1; the tip list must have at least one id or the lookup throws.
        int index = UnityEngine.Random.Range(0, tipsIds.Length);
        string tips = ConfigManager.GetTipsConfig(tipsIds[index]).Desc;
        _matchTipsText.text = tips;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SendBattleInfoChange()
    {
        // Null until RefreshQuestTeam has found the local player in a member list, so nothing is
        // sent before team data arrives.
        if (QuestTeamLocalBattleInfo == null)
        {
            return;
        }

        // Any one difference among aircraft id, name, avatar and paint is enough; the notice
        // carries only the team id, not the changed values.
        if (Singleton<PlayerManager>.Instance.PlayerInfo.vehicle_id != QuestTeamLocalBattleInfo.aircraft_info.aircraft_id
            || Singleton<PlayerManager>.Instance.PlayerInfo.name != QuestTeamLocalBattleInfo.name
            || Singleton<PlayerManager>.Instance.PlayerInfo.avatar != QuestTeamLocalBattleInfo.avatar
            || Singleton<PlayerManager>.Instance.PlayerInfo.paint_id != QuestTeamLocalBattleInfo.aircraft_info.paint)
        {
            NtfChangeBattleInfo battleInfo = new NtfChangeBattleInfo();
            battleInfo.teamID = QuestTeamTeamId;
            Singleton<PlayerManager>.Instance.RequestMessage(battleInfo);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ShowSelfGongxun(GameSubMode gameSubMode)
    {
        RepeatedField<ScoreData> scoreDataList = Singleton<PlayerManager>.Instance.ScoreDataList;
        // The first count comes from the player profile and is set even when no score entry
        // matches the sub mode.
        _firstCountText.text = Singleton<PlayerManager>.Instance.PlayerInfo.firstNr.ToString();
        for (int i = 0; i < scoreDataList.Count; i++)
        {
            ScoreData scoreData = scoreDataList[i];
            // Only entries for the requested sub mode count; if several entries share a cycle, the
            // last one in the list sets the texts.
            if (scoreData.sub_mode != gameSubMode)
            {
                continue;
            }

            if (scoreData.score_cycle == ScoreCycle.Day)
            {
                // Rounds text is "used/limit": for example 2 of 5 shows "2/5" in yellow inside the
                // remaining-rounds string, while 5 of 5 switches to the used-up string instead.
                string rounds = scoreData.scoreRoundPerDayUsed + "/" + scoreData.scoreRoundPerDay;
                if (scoreData.scoreRoundPerDayUsed == scoreData.scoreRoundPerDay)
                {
                    _matchRoundText.text = StringManager.GetString("ID_scoreRoundUsedUp");
                }
                else
                {
                    _matchRoundText.text = string.Format(StringManager.GetString("ID_scoreRoundRemain"), Utility.ColorText(Palette.Yellow_Common, rounds));
                }
                _dayScoreText.text = scoreData.score.ToString();
                Utility.SetTOPTextColor(_dayRankText, Utility.GetPercent(scoreData.rating), Utility.GetRankString(scoreData.rating));
                _dayBattleCountText.text = scoreData.battle_nr.ToString();
            }

            // Weekly entries fill only rank and score; round and battle counts come from the daily
            // entry alone.
            if (scoreData.score_cycle == ScoreCycle.ScoreWeek)
            {
                Utility.SetTOPTextColor(_weekRankText, Utility.GetPercent(scoreData.rating), Utility.GetRankString(scoreData.rating));
                _weekScoreText.text = scoreData.score.ToString();
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ShowScoreChart(GameSubMode gameSubMode, ScoreCycle scoreCycle)
    {
        GameMain.PlaySound(GlobalVar.AudioId.Inside);
        RepeatedField<ScoreData> scoreDataList = Singleton<PlayerManager>.Instance.ScoreDataList;
        // Takes the first entry matching both sub mode and cycle; when none matches, scoreData
        // stays null and the popup gets null with the cycle.
        ScoreData scoreData = null;
        for (int i = 0; i < scoreDataList.Count; i++)
        {
            if (scoreDataList[i].sub_mode == gameSubMode && scoreDataList[i].score_cycle == scoreCycle)
            {
                scoreData = scoreDataList[i];
                break;
            }
        }
        UIManager.ShowUI(UIInfo.BrokenLinePopup, true);
        BrokenLinePopup brokenLinePopup = UIManager.GetController(UIInfo.BrokenLinePopup).GetComponent<BrokenLinePopup>();
        brokenLinePopup.GetData(scoreData, scoreCycle);
    }

    //是否为好友
    public void GetTeamData(long teamId, long owner, RepeatedField<PlayerBattleInfo> battleInfo, GameSubMode gameSubMode)
    {
        // Also published to GlobalData.TeamID so code outside this panel can read the current team
        // id.
        QuestTeamTeamId = teamId;
        GlobalData.TeamID = QuestTeamTeamId;
        QuestTeamBattleInfoList = battleInfo;
        QuestOwner = owner;
        Debug.Log("队伍队长Id==" + QuestOwner);
        CurSubMode = gameSubMode;
        // The sub mode config is looked up by the enum's name as a string and kept for
        // OnTeamMatch, which shows its mode name.
        GameSubModeConfig gameSubModeConfig = ConfigManager.GetGameSubModeConfig(gameSubMode.ToString());
        _gameSubModeConfig = gameSubModeConfig;
        ConstConfig constConfig = ConfigManager.GetConstConfig();
        _seasonText.text = string.Format(StringManager.GetString("ID_seasonProcess"), constConfig.CurrentSeasonNo);
        _seasonDateText.text = constConfig.CurrentSeasonStart + "~" + constConfig.CurrentSeasonEnd;
        
        // Cleared because the slots are rebuilt for a new team; RefreshQuestTeam below refills it
        // from the new member list.
        _playerItemTFDict.Clear();

        // Removing old listeners first keeps repeated GetTeamData calls from stacking match or
        // ready handlers on the same button.
        _matchBtn.onClick.RemoveAllListeners();
        if (QuestOwner != Singleton<PlayerManager>.Instance.PlayerID)
        {
            _isOwner = false;
            _matchBtn.onClick.AddListener(OnClickButton_Ready);
        }
        else
        {
            _isOwner = true;
            _matchBtn.transform.Find("_Text").GetComponent<Text>().text = StringManager.GetString("ID_btn_match");
            // The lambda captures this call's gameSubMode, so the owner's click requests the mode
            // given here even if CurSubMode changes later.
            _matchBtn.onClick.AddListener(() =>
            {
                OnClickButton_Match(gameSubMode);
            });
        }

        //更新队伍人员
        RefreshQuestTeam(battleInfo);
        // Redrawn after the team refresh so the day and week scores match the mode just set.
        ShowSelfGongxun(CurSubMode);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RefreshQuestTeam(RepeatedField<PlayerBattleInfo> battleInfo)
    {
        // Starts true and turns false at the first member who is not ready; an empty member list
        // leaves it true.
        bool isAllReady = true;
        long playerId = 0;
        string avatar = string.Empty;
        string playerName = string.Empty;
        int level = 0;
        string shipImagePath;
        bool isReady;
        int score = 0;

        // Walks exactly four slots: the first battleInfo.Count of them get a member, the rest are
        // drawn as empty invite slots.
        for (int i = 0; i < 4; i++)
        {
            // Clears the slot's click handlers and state icon before redrawing;
            // SetPlayerItemPanelInfo adds them back for filled slots.
            _playerItemList[i].Find("ExpandNode").GetComponent<Button>().onClick.RemoveAllListeners();
            _playerItemList[i].Find("PIcon").gameObject.SetActive(false);
            if (battleInfo.Count > i)
            {
                playerId = battleInfo[i].id;
                avatar = battleInfo[i].avatar;
                playerName = battleInfo[i].name;
                level  =battleInfo[i].level;
                // A member with no paint shows the aircraft's icon; otherwise the paint config's
                // icon is used.
                if (string.IsNullOrEmpty(battleInfo[i].aircraft_info.paint))
                {
                  shipImagePath = ConfigManager.GetAircraftConfig(battleInfo[i].aircraft_info.aircraft_id).Icon;
                }
                else
                {
                    PaintConfig paintConfig = ConfigManager.GetPaintConfig(battleInfo[i].aircraft_info.paint);
                    shipImagePath = paintConfig.Icon;
                }
                isReady = battleInfo[i].isReady;
                score = battleInfo[i].score;
                if (isAllReady && !isReady)
                {
                    isAllReady = false;
                }

                // Only the local player's own entry updates the stored local info and, for
                // non-owners, the ready button.
                if (playerId == Singleton<PlayerManager>.Instance.PlayerID)
                {
                    QuestTeamLocalBattleInfo = battleInfo[i];
                    // For a member, not ready shows the ready label and enables the button; once
                    // ready, the cancel label shows but both the match and hangar buttons are
                    // disabled.
                    if (QuestOwner != playerId)
                    {
                        _matchBtn.transform.Find("_Text").GetComponent<Text>().text = !isReady
                            ? StringManager.GetString("ID_btn_quiz")
                            : StringManager.GetString("ID_btn_cancel");
                        _matchBtn.interactable = !isReady;
                        _hangarBtn.interactable = !isReady;
                    }
                }

                AvatarConfig avatarConfig = ConfigManager.GetAvatarConfig(avatar);

                SetPlayerItemPanelInfo(_playerItemList[i], false, avatarConfig.IcoPath, score, playerId, playerName, level, isReady, shipImagePath, battleInfo[i]);
                // Keys a slot by player id; when a member moves slots, the same id is pointed at
                // its new slot instead of being added again.
                if (_playerItemTFDict.Keys.Contains(playerId))
                {
                    _playerItemTFDict[playerId] = _playerItemList[i];
                }
                else
                {
                    _playerItemTFDict.Add(playerId, _playerItemList[i]);
                }
            }
            else
            {
                // Empty slots stop any chat bubble fade and hide the bubble at once, so a bubble
                // from a departed member does not stay visible.
                _playerItemList[i].transform.Find("PlayerItem").GetComponent<CanvasGroup>().DOKill();
                _playerItemList[i].transform.Find("PlayerItem").GetComponent<CanvasGroup>().alpha = 0;
                SetPlayerItemPanelInfo(_playerItemList[i], true, ResourcePath.DefaultAvatar, 0);
            }
            // Runs on every pass, so the fourth slot is always hidden and at most three slots are
            // visible.
            _playerItemList[3].gameObject.SetActive(false);
        }
        // The owner can start only when every listed member, the owner included, is ready: with
        // three members and one not ready, the match button is disabled.
        if (QuestOwner == Singleton<PlayerManager>.Instance.PlayerID)
        {
            if (isAllReady)
            {
                _matchBtn.interactable = true;
            }
            else
            {
                _matchBtn.interactable = false;
            }
        }
    }

    /// <summary>
    /// Draws one slot either as an empty invite slot or as a filled member slot, rewiring its click
    /// handlers every call so old handlers do not stay on reused slots.
    /// </summary>
    private void SetPlayerItemPanelInfo(Transform root,
        bool isEmptyImage, string avatar, int score = 0, long playerId = 0, string playerName = null,
        int level = 0, bool isReady = false, string shipImagePath = null, PlayerBattleInfo playerInfo = null)
    {
        Transform playerItem = root;
        playerItem.Find("EmptyNode").gameObject.SetActive(isEmptyImage);
        playerItem.Find("_playerNameText").gameObject.SetActive(!isEmptyImage);
        playerItem.Find("Grade").gameObject.SetActive(!isEmptyImage);
        // The ship icon and the "NotNode" object are deactivated on every call; later lines load
        // the ship sprite but do not activate it again.
        playerItem.Find("HeadMask/ShipIco").gameObject.SetActive(false);
        playerItem.Find("NotNode").gameObject.SetActive(false);
        playerItem.Find("ExpandNode").gameObject.SetActive(!isEmptyImage);
        playerItem.Find("GradeStr").gameObject.SetActive(!isEmptyImage);
        playerItem.transform.Find("BgImg/HeadMask/HeadIcon").gameObject.SetActive(!isEmptyImage);
        Button button = playerItem.Find("ExpandNode").GetComponent<Button>();
        button.onClick.RemoveAllListeners();
        Text rankText = playerItem.Find("_nameText").GetComponent<Text>();
        // The rank is hidden when there is no battle info, or when the rating's percent is exactly
        // 100 as a float.
        if (playerInfo != null)
        {
            if (Utility.GetPercent(playerInfo.rating) == 100f)
            {
                rankText.gameObject.SetActive(false);
            }
            else
            {
                rankText.gameObject.SetActive(true);
                Utility.SetTOPTextColor(rankText,
                    Utility.GetPercent(playerInfo.rating), Utility.GetRankString(playerInfo.rating));
            }
        }
        else
        {
            rankText.gameObject.SetActive(false);
        }

        // Empty slots stop here after wiring the invite button, so score, avatar, name and state
        // icon are not touched.
        if (isEmptyImage)
        {
            Button inviteButton = playerItem.Find("EmptyNode").GetComponent<Button>();
            inviteButton.onClick.RemoveAllListeners();
            // The handler reads QuestTeamTeamId and QuestTeamBattleInfoList when clicked, not when
            // wired, so it passes the team state current at click time.
            inviteButton.onClick.AddListener(() =>
            {
                UIManager.ShowUI(UIInfo.InvitePanel, true);
                InvitePanel invitePanel = UIManager.Instance.m_currentController.GetComponent<InvitePanel>();
                invitePanel.GetTeamData(QuestTeamTeamId, QuestTeamBattleInfoList);
                GameMain.PlaySound(GlobalVar.AudioId.Inside);
            });
            return;
        }

        // The score text is set from the member's score argument, which defaults to 0 when not
        // given.
        playerItem.Find("ReadyIco/Text_0").GetComponent<Text>().text = score.ToString();
        playerItem.transform.Find("BgImg/HeadMask/HeadIcon").GetComponent<Image>().overrideSprite = AtlasManager.LoadSprite(avatar);
        Image playerIcon = playerItem.Find("PIcon").GetComponent<Image>();
        // The owner check comes first, so the owner always gets the owner icon whatever the ready
        // state; other members get a ready or not-ready icon.
        if (playerId == QuestOwner)
        {
            playerIcon.overrideSprite = AtlasManager.LoadSprite(ResourcePath.playerStateIco + "caption");
        }
        else if (isReady)
        {
            playerIcon.overrideSprite = AtlasManager.LoadSprite(ResourcePath.playerStateIco + "wefight2");
        }
        else
        {
            playerIcon.overrideSprite = AtlasManager.LoadSprite(ResourcePath.playerStateIco + "wefight");
        }
        playerIcon.gameObject.SetActive(true);
        playerItem.Find("_playerNameText").GetComponent<Text>().text = playerName;
        playerItem.Find("Grade").GetComponent<Text>().text = level.ToString();
        playerItem.Find("HeadMask/ShipIco").GetComponent<Image>().overrideSprite = AtlasManager.LoadSprite(shipImagePath);

        // Only other members' slots open the user popup; the local player's slot gets a listener
        // that does nothing.
        if (playerId != Singleton<PlayerManager>.Instance.PlayerID)
        {
            // Declared outside the click handler, so a friend found on one click stays in this
            // variable for later clicks on the same slot; a non-friend on a first click leaves it
            // null.
            PlayerInfo friendInfo = null;
            button.onClick.AddListener(() =>
            {
                ReqFriendList reqFriendList = new ReqFriendList();
                reqFriendList.list_type = FriendListType.Friend_List;
                // Each click fetches the friend list again, with a timeout argument of 5 seconds,
                // before building the popup.
                Singleton<PlayerManager>.Instance.RequestAndReceiveMessage<ReqFriendList, AckFriendList>(reqFriendList, (ack) =>
                {
                    // Show-info always comes first; friends add chat and delete actions, others
                    // add only add-friend. A reply of another list type skips the rebuild and
                    // reuses whatever the list held before.
                    if (ack.list_type == FriendListType.Friend_List)
                    {
                        _eventList.Clear();
                        bool isFriend = false;
                        _eventList.Add(UserEventPopupType.ShowPlayerInfo);
                        for (int i = 0; i < ack.friend_list.Count; i++)
                        {
                            if (ack.friend_list[i].info.id == playerId)
                            {
                                friendInfo = ack.friend_list[i].info;
                                isFriend = true;
                                break;
                            }
                        }
                        if (isFriend)
                        {
                            _eventList.Add(UserEventPopupType.Chat);
                            _eventList.Add(UserEventPopupType.DeleteFriend);
                        }
                        else
                        {
                            _eventList.Add(UserEventPopupType.AddFriend);
                        }
                    }
                    UIManager.ShowUI(UIInfo.UserEventPopup, true);
                    UserEventPopup userEventPopup = UIManager.GetController(UIInfo.UserEventPopup).GetComponent<UserEventPopup>();
                    // The popup is placed at the slot's world position offset by -1 on x and 0.45
                    // on y.
                    userEventPopup.GetData(_eventList, friendInfo, playerItem.position + new Vector3(-1f, 0.45f, 0f), QuestTeamTeamId, null);
                }, 5f);
                GameMain.PlaySound(GlobalVar.AudioId.Inside);
            });
        }
        else
        {
            button.onClick.AddListener(() => { });
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void InitChat()
    {
        // Appends without clearing, so the list grows if this runs more than once.
        string[] quickChatIds = ConfigManager.GetQuickChatIds();
        for (int i = 0; i < quickChatIds.Length; ++i)
        {
            QuickChatConfig tipsConfig = ConfigManager.GetQuickChatConfig(quickChatIds[i]);
            _chatStringList.Add(tipsConfig.Desc);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void InitChooseList()
    {
        _isOptionToggleOn = false;
        // The "_chooseToggleList" object acts as a template: each enabled map gets a clone under
        // the same parent, and the template itself is hidden afterward.
        GameObject itemPrefab = transform.Find("_chooseToggleList").gameObject;
        var mapIds = ConfigManager.GetMapIds();
        for (int i = 0; i < mapIds.Length; ++i)
        {
            var mapConfig = ConfigManager.GetMapConfig(mapIds[i]);
            // Only maps whose Enable value is 1 get a toggle; any other value skips the map.
            if (mapConfig.Enable != 1)
            {
                continue;
            }
            GameObject toggle = (GameObject)GameObject.Instantiate(itemPrefab);
            toggle.transform.SetParent(itemPrefab.transform.parent, false);
            toggle.transform.Find("mapName").GetComponent<Text>().text = mapConfig.ShowName;
            // mapConfig is declared inside the loop body, so each toggle's lambda captures its own
            // map rather than the last one.
            toggle.GetComponent<Toggle>().onValueChanged.AddListener((b) =>
            {
                OnSelectedToggle(mapConfig, b);
            });
        }
        itemPrefab.gameObject.SetActive(false);
        transform.Find("_optionToggle").GetComponent<Toggle>().onValueChanged.AddListener(OnOptionToggleChanged);
    }

    private void OnSelectedToggle(MapConfig config, bool b)
    {
        // Turning a toggle off changes nothing, so the last map switched on stays selected.
        if (b)
        {
            _mapChooseConfig = config;
            Debug.Log("选择了地图：" + _mapChooseConfig.ShowName);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnOptionToggleChanged(bool isOn)
    {
        // Only switching on is recorded; switching off leaves the flag true.
        if (isOn)
        {
            _isOptionToggleOn = isOn;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void OnClickButton_Hangar()
    {
        // Static because it uses no panel state; it opens the hangar panel with false as the
        // second argument, where other calls here pass true.
        UIManager.ShowUI(UIInfo.HangarPanel, false);
        GameMain.PlaySound(GlobalVar.AudioId.Appear);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnClickButton_CloseMyVoice()
    {
        _chatPanelTF.gameObject.SetActive(false);
        GameMain.PlaySound(GlobalVar.AudioId.Inside);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnClickButton_Ready()
    {
        // Sends ready with confirmed set to true; the panel's own buttons change only when
        // RefreshQuestTeam later runs with new battle info.
        NtfTeamReady teamReady = new NtfTeamReady();
        teamReady.team_id = QuestTeamTeamId;
        teamReady.confirmed = true;
        Singleton<PlayerManager>.Instance.RequestMessage(teamReady);
        Singleton<BattleRoom>.Instance.IsBattleEnd = false;
        GameMain.PlaySound(GlobalVar.AudioId.Inside);
    }

    //请求加入比赛队列
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnClickButton_Match(GameSubMode gameSubMode)
    {
        // The classic sub mode sends a single match request and the score sub mode a score match
        // request. Other modes only reset the battle-end flag and play a sound.
        if (gameSubMode == GameSubMode.IndividualMode)
        {
            EnterSingleMatch();
        }
        else if (gameSubMode == GameSubMode.ArenaMode)
        {
            EnterScoreMatch();
        }
        Singleton<BattleRoom>.Instance.IsBattleEnd = false;
        GameMain.PlaySound(GlobalVar.AudioId.Inside);
    }

    //点击按钮发送聊天
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnClickButton_MyVoice()
    {
        GameMain.PlaySound(GlobalVar.AudioId.Inside);
        _chatPanelTF.gameObject.SetActive(true);
        // The list is built once, on the first open; later opens only show the panel again.
        if (_chatListTF.childCount != 0)
        {
            return;
        }

        // The item prefab is loaded from the UI item path and cloned once per quick chat string.
        GameObject itemPrefab = AssetManager.Load(ResourcePath.UIItemPath + "ChooseListItem") as GameObject;
        long playerId = Singleton<PlayerManager>.Instance.PlayerID;
        for (int i = 0; i < _chatStringList.Count; ++i)
        {
            GameObject item = (GameObject)GameObject.Instantiate(itemPrefab);
            item.transform.SetParent(_chatListTF, false);
            Text chatText = item.transform.Find("_Text").GetComponent<Text>();
            // Copied into a loop-local variable so each item's handler sends its own text.
            string chat = _chatStringList[i];
            chatText.text = chat;
            chatText.GetComponent<Button>().onClick.AddListener(() =>
            {
                GameMain.PlaySound(GlobalVar.AudioId.Inside);
                NtfTeamChat teamChat = new NtfTeamChat();
                teamChat.team_id = QuestTeamTeamId;
                teamChat.msg = chat;
                teamChat.player_id = playerId;
                Singleton<PlayerManager>.Instance.RequestMessage(teamChat);
                _chatPanelTF.gameObject.SetActive(false);
            });
        }
        // Hides the divider of the last item; the chat string list must not be empty, or GetChild
        // gets -1 and throws.
        _chatListTF.GetChild(_chatListTF.childCount - 1).Find("Line").gameObject.SetActive(false);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnTeamChatHandle(NtfTeamChat teamChat)
    {
        long playerId = teamChat.player_id;
        // The sender's id must be in _playerItemTFDict; an unknown id makes the dictionary indexer
        // throw KeyNotFoundException.
        Transform chatTF = _playerItemTFDict[playerId].transform.Find("PlayerItem");
        chatTF.Find("_Text").GetComponent<Text>().text = teamChat.msg;
        // Restarts the bubble's tweens, then forces full opacity so a bubble already fading starts
        // again from visible.
        chatTF.GetComponent<CanvasGroup>().DORestart();
        chatTF.GetComponent<CanvasGroup>().alpha = 1f;
        // Fades to zero over three seconds with the InBack ease; on completion the local chat
        // button becomes clickable again.
        chatTF.GetComponent<CanvasGroup>().DOFade(0f, 3f).SetEase(Ease.InBack).OnComplete(OnChatFadeComplete);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnChatFadeComplete()
    {
        _chatBtn.interactable = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnTeamMatch(AckTeamMatch ack)
    {
        // Success switches the panel into the matching state; each listed error shows its hint
        // popup, and any code not listed does nothing.
        switch (ack.error_code)
        {
            case TeamError.Success_Team:
                _isMatching = true;
                if (_isOwner)
                {
                    // Only the owner's match button is hidden; members keep theirs, which was
                    // already disabled once they were ready.
                    _matchBtn.gameObject.SetActive(false);
                }
                _hangarBtn.interactable = false;
                _chatBtn.interactable = false;
                _matchProgressNodeTF.gameObject.SetActive(true);
                ShowRandomTips();
                // Hidden at the start of every match; UpdateChild reveals it again for the owner
                // after the delay.
                _cancelBtn.gameObject.SetActive(false);
                _matchModeText.text = _gameSubModeConfig.ModeName;
                _matchWaitText.text = string.Format(StringManager.GetString("ID_matchWaitTime"), Utility.GetTimeStr(ack.wait_seconds, true, true));
                // Lets the next UpdateChild start the first progress animation cycle.
                _canPlayProgressAnim = true;
                break;
            case TeamError.NotOwner:
                UIManager.ShowPopup(PopupType.HintPopup, StringManager.GetString("ID_teamError_NotOwner"), null, null);
                break;
            case TeamError.NotAllReady:
                UIManager.ShowPopup(PopupType.HintPopup, StringManager.GetString("ID_teamError_NotAllReady"), null, null);
                break;
            case TeamError.NoTeam_Team:
                UIManager.ShowPopup(PopupType.HintPopup, StringManager.GetString("ID_teamError_TeamNotExist"), null, null);
                break;
            case TeamError.InMatching:
                UIManager.ShowPopup(PopupType.HintPopup, StringManager.GetString("ID_teamError_InMatching"), null, null);
                break;
            case TeamError.StartGame_Team:
                UIManager.ShowPopup(PopupType.HintPopup, StringManager.GetString("ID_teamError_InBattle"), null, null);
                break;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void PlayMatchProgressAnimation()
    {
        float value = 0f;
        // Cleared first so UpdateChild does not start another cycle on the following frames while
        // this one runs.
        _canPlayProgressAnim = false;
        _progressBarAnimationTween.Kill();
        _matchProgressAnimationTween.Kill();
        _progressNodeTF.DOKill();
        // Resets the rotation and the fills so each cycle starts from the same state whatever the
        // last cycle left behind.
        _progressNodeTF.rotation = Quaternion.Euler(0f, 0f, 0f);
        value = 0f;
        _progressBarLeftImage.fillOrigin = 0;
        _progressBarRightImage.fillOrigin = 1;
        _progressBarLeftImage.fillAmount = 1f;
        _progressBarRightImage.fillAmount = 0f;
        // Phase one, over 5 seconds: the left half drains while the right half fills; for example
        // at value 0.3 the left fill is 0.7 and the right is 0.3.
        _progressBarAnimationTween = DOTween.To(() => value, x => value = x, 1f, 5f).OnUpdate(() =>
        {
            _progressBarLeftImage.fillAmount = 1f - value;
            _progressBarRightImage.fillAmount = value;
        }).OnComplete(() =>
        {
            // After phase one the node turns to -180 degrees over 2 seconds with an elastic ease.
            _progressNodeTF.DORotate(new Vector3(0f, 0f, -180f), 2f, RotateMode.Fast).SetEase(Ease.OutElastic, 1f, 1f).OnComplete(() =>
            {
                value = 0f;
                // Phase two swaps the fill origins and runs the fills the other way for 5 seconds,
                // sharing the same captured value variable, reset to 0.
                _progressBarLeftImage.fillOrigin = 1;
                _progressBarRightImage.fillOrigin = 0;
                _progressBarAnimationTween = DOTween.To(() => value, x => value = x, 1f, 5f).OnUpdate(() =>
                {
                    _progressBarLeftImage.fillAmount = value;
                    _progressBarRightImage.fillAmount = 1f - value;
                }).OnComplete(() =>
                {
                    _progressNodeTF.DORotate(new Vector3(0f, 0f, -360f), 2f, RotateMode.Fast).SetEase(Ease.OutElastic, 1f, 1f).OnComplete(() =>
                    {
                        // After the second turn to -360 degrees the flag is set again, so
                        // UpdateChild starts the next cycle, about 14 seconds after this one
                        // began.
                        _canPlayProgressAnim = true;
                    });
                });
            });
        });
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnQuestChannelRespond(NtfQuitMatch quitMatch)
    {
        // Member leave, timeout and missing battle server each show a hint; a plain quit only
        // logs; other codes show nothing. The reset below runs for every code.
        if (quitMatch.failError == MatchError.MemberLeave)
        {
            Debug.Log("Match stopped: a member left");
            UIManager.ShowPopup(PopupType.HintPopup, StringManager.GetString("ID_matchError_MemberLeave"), null, null);
        }
        else if (quitMatch.failError == MatchError.TimeOut)
        {
            Debug.Log("Match stopped: timeout");
            UIManager.ShowPopup(PopupType.HintPopup, StringManager.GetString("ID_matchError_MatchTimeout"), null, null);
        }
        else if (quitMatch.failError == MatchError.Quit)
        {
            Debug.Log("Match stopped: cancelled");
        }
        else if (quitMatch.failError == MatchError.NoBattleServer)
        {
            UIManager.ShowPopup(PopupType.HintPopup, StringManager.GetString("ID_matchError_ServerError"), null, null);
        }

        // Leaves the matching state: the match button returns, the progress node hides, the timer
        // resets and every animation is stopped.
        _isMatching = false;
        _matchBtn.gameObject.SetActive(true);
        // Only the owner gets the hangar button back here; a member's hangar state stays as
        // RefreshQuestTeam last set it.
        if (_isOwner)
        {
            _hangarBtn.interactable = true;
        }
        _chatBtn.interactable = true;
        _matchProgressNodeTF.gameObject.SetActive(false);
        _matchTime = 0f;
        _progressBarAnimationTween.Kill();
        _matchProgressAnimationTween.Kill();
        _progressNodeTF.DOKill();
        _canPlayProgressAnim = false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void EnterSingleMatch()
    {
        // The no-score flag is used up on the first click: it is cleared, the error popup shows
        // and no request is sent, so the next click sends the match request.
        if (Singleton<PlayerManager>.Instance.NoScore)
        {
            Singleton<PlayerManager>.Instance.NoScore = false;
            UIManager.ShowPopup(PopupType.ErrorPopup, StringManager.GetString("ID_noScoreTips"), () =>
            {
                UIManager.CloseUI(UIInfo.ErrorPopup);
            }, null);
            return;
        }

        GameMain.PlaySound(GlobalVar.AudioId.Inside);
        ReqTeamMatch teamMatch = new ReqTeamMatch();
        teamMatch.team_id = QuestTeamTeamId;
        teamMatch.player_id = Singleton<PlayerManager>.Instance.PlayerID;
        teamMatch.gameSubMode = GameSubMode.IndividualMode;
        // The map id is set only when a map toggle has been switched on; otherwise the request
        // keeps its default map id.
        if (_mapChooseConfig != null)
        {
            teamMatch.map_id = _mapChooseConfig.ID;
        }
        Singleton<PlayerManager>.Instance.RequestMessage(teamMatch);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void EnterScoreMatch()
    {
        GameMain.PlaySound(GlobalVar.AudioId.Inside);
        ReqTeamMatch teamMatch = new ReqTeamMatch();
        teamMatch.team_id = QuestTeamTeamId;
        teamMatch.player_id = Singleton<PlayerManager>.Instance.PlayerID;
        // Unlike EnterSingleMatch, this request checks no flag and sends no map id.
        teamMatch.gameSubMode = GameSubMode.ArenaMode;
        Singleton<PlayerManager>.Instance.RequestMessage(teamMatch);
    }

    //发送玩家离开队伍的数据
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void QuitTeam()
    {
        // With other members present, leaving first asks for confirmation, worded for owner or
        // member; alone, the exit request is sent at once. The member list must already be set by
        // GetTeamData.
        if (QuestTeamBattleInfoList.Count > 1)
        {
            string tips;
            if (Singleton<PlayerManager>.Instance.PlayerID == QuestOwner)
            {
                tips = StringManager.GetString("ID_quitTeamOwnerTips");
            }
            else
            {
                tips = StringManager.GetString("ID_quitTeamMemberTips");
            }
            UIManager.ShowPopup(PopupType.ChoosePopup, tips, RequestAndReceiveExitQuest, null);
        }
        else
        {
            RequestAndReceiveExitQuest();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RequestAndReceiveExitQuest()
    {
        ReqAckExitTeam exitTeam = new ReqAckExitTeam();
        exitTeam.teamID = QuestTeamTeamId;
        // The same message type is used for request and reply, with a 5 second timeout argument;
        // OnExitTeamAck handles the reply.
        Singleton<PlayerManager>.Instance.RequestAndReceiveMessage<ReqAckExitTeam, ReqAckExitTeam>(exitTeam, OnExitTeamAck, 5f);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnExitTeamAck(ReqAckExitTeam ack)
    {
        // Any reply closes this panel; the reply's contents are not inspected.
        UIManager.CloseUI(panelInfo);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RemoveTeamInfoChangedListener()
    {
        Singleton<PlayerManager>.Instance.onTeamInfoChanged.RemoveListener(OnTeamInfoChanged);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnTeamInfoChanged(NtfTeamInfoChange arg0)
    {
        // Stores the new member list first, so the invite and quit paths read the same list that
        // the slots show.
        QuestTeamBattleInfoList = arg0.battle_info;
        RefreshQuestTeam(arg0.battle_info);
        // A closed team still has its slots redrawn before the panel closes and the cancelled hint
        // appears.
        if (arg0.teamState == TeamState.Close_team)
        {
            UIManager.CloseUI(panelInfo);
            UIManager.ShowPopup(PopupType.HintPopup, StringManager.GetString("ID_InviteCanceled"), null, null);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnClickButton_CancelQuitMatch()
    {
        // Sends only the team id; the panel stays in its matching state until
        // OnQuestChannelRespond handles the server's quit notice.
        ReqTeamQuitMatch quitMatch = new ReqTeamQuitMatch();
        quitMatch.team_id = QuestTeamTeamId;
        Singleton<PlayerManager>.Instance.RequestMessage(quitMatch);
        GameMain.PlaySound(GlobalVar.AudioId.Inside);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnClickButton_DayChart()
    {
        // Both chart buttons use the sub mode from the last GetTeamData call and differ only in
        // the score cycle.
        ShowScoreChart(CurSubMode, ScoreCycle.Day);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnClickButton_WeekChart()
    {
        ShowScoreChart(CurSubMode, ScoreCycle.ScoreWeek);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnClickButton_Reward()
    {
        // Opens the reward info node, whose text ShowRewardInfo filled during Show.
        _rewardInfoTF.gameObject.SetActive(true);
        GameMain.PlaySound(GlobalVar.AudioId.Inside);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnClickButton_CloseReward()
    {
        _rewardInfoTF.gameObject.SetActive(false);
        GameMain.PlaySound(GlobalVar.AudioId.Inside);
    }
}
