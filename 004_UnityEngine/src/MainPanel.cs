/*
 * Runs the main lobby screen. Create looks up every child widget once, finds the highest level
 * number in the level config, stretches the 3D home map to the screen's aspect ratio and wires the
 * buttons. Show refreshes the player's name, avatar, level bar, rank and red-dot hints, places the
 * camera, rebuilds the list of usable aircraft and loads the preview, and subscribes to
 * PlayerManager events that Hide later removes. The arrow buttons step through that aircraft list,
 * ask the server to select the aircraft and, on success, reload the name and preview. Create must
 * run before Show, since Show and the handlers use the fields Create fills.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using Protocols;
using UnityEngine.Events;
using DG.Tweening;

public class MainPanel : UIControllerBase
{
    GameObject m_homeMap;
    Transform m_lowMap;
    Transform m_personalInfoBtn;
    Text m_nameText;
    Text m_levelText;
    Text m_topRankText;
    Slider m_progressStrip;
    /// <summary>
    /// Largest numeric suffix among the "EXP_" level ids, filled in Create; ShowExperienceInfo
    /// treats a level above it as past the last configured level.
    /// </summary>
    long m_nextNeed;
    Text m_aircraftName;
    Text m_victoryText;
    Button m_leftBtn;
    Button m_rightBtn;
    Transform m_personalGameBtn;
    Transform m_teamBtn;
    Transform m_exchangePanel;
    Button m_exchangeBtn;
    Button m_exchangeReturnBtn;
    Button m_exchangePanelBtn;
    Transform m_Bottom;
    Button m_hangarBtn;
    Text m_hangarText;
    Transform m_aircraftPoint;
    Button m_skillBtn;
    Button m_RankListBtn;
    Text m_RankListText;
    Button m_achievementBtn;
    Text m_achievementText;
    Transform m_medal;
    Button m_friendBtn;
    Text m_friendText;
    Transform m_friendPoint;
    Button m_shopBtn;
    Text m_shopBtnText;
    Transform m_shopPoint;
    Transform m_tonghuanli;
    Button m_serviceBtn;
    Text m_serviceText;
    Transform m_servicePoint;
    /// <summary>
    /// Labels of the six bottom buttons; Create sets their font size by language.
    /// </summary>
    List<Text> m_textList = new List<Text>();
    /// <summary>
    /// Usable aircraft configs in PlayerManager's vehicle order, rebuilt by GetAircraftData;
    /// m_index points into it.
    /// </summary>
    List<AircraftConfig> m_confingList = new List<AircraftConfig>();
    string m_aircraftID;
    int m_index;
    /// <summary>
    /// Holds the last arrow direction (-1 or 1) from ChangeAircraft and is passed to m_preview.Load
    /// as its second argument.
    /// </summary>
    int m_skinIndex;
    AircraftSkin m_skin;
    AircraftPreview m_preview;
    string m_title;
    string m_des;
    /// <summary>
    /// True when the lobby was entered from a battle; the first Show clears it and skips resetting
    /// GlobalData.windowType that time.
    /// </summary>
    bool m_fromBattle = false;
    /// <summary>
    /// Resting world y of the bottom bar, read in Create; Show animates the bar back to it.
    /// </summary>
    float m_basePos;
    float m_basePos2;

    public override void Create()
    {
        base.Create();
        m_homeMap = SingletonTemplate<MySceneManager>.Instance.m_homeMap;
        if (!m_homeMap)
        {
            Debug.LogError("m_homeMap is null");
        }
        m_lowMap = transform.Find("MainPanel_LOW");
        m_personalInfoBtn = m_lowMap.Find("PersonalInfo");
        m_nameText = m_lowMap.Find("ProgressStrip/ExperienceValue").GetComponent<Text>();
        m_levelText = m_lowMap.Find("PersonalInfo/LevelText").GetComponent<Text>();
        m_topRankText = m_lowMap.Find("ProgressStrip/TopRank").GetComponent<Text>();
        m_progressStrip = m_lowMap.Find("ProgressStrip/Strip").GetComponent<Slider>();
        m_aircraftName = transform.Find("AircraftText").GetComponent<Text>();
        m_victoryText = transform.Find("RaiderList/Vertical/Victory").GetComponent<Text>();
        m_tonghuanli = transform.Find("MainPanel_LOW/TongHuanLi");
        m_leftBtn = transform.Find("AircraftPanel/LeftButton").GetComponent<Button>();
        m_rightBtn = transform.Find("AircraftPanel/RightButton").GetComponent<Button>();
        m_personalGameBtn = transform.Find("Setting");
        m_personalGameBtn.GetComponent<Image>().overrideSprite
            = UnityEngineExt.AtlasManager.LoadSprite(StringManager.GetString("EarthAtlasIconUnread"));
        m_teamBtn = transform.Find("TeamButton");
        m_teamBtn.GetComponent<Image>().overrideSprite
            = UnityEngineExt.AtlasManager.LoadSprite(StringManager.GetString("TeamButtonIcon"));
        m_Bottom = transform.Find("Bottom");
        m_hangarBtn = m_Bottom.Find("HangarButton").GetComponent<Button>();
        m_hangarText = m_hangarBtn.transform.Find("Text").GetComponent<Text>();
        m_aircraftPoint = m_hangarBtn.transform.Find("Point");
        m_skillBtn = m_Bottom.Find("SkillButton").GetComponent<Button>();
        m_RankListBtn = m_Bottom.Find("RankListButton").GetComponent<Button>();
        m_RankListText = m_RankListBtn.transform.Find("Text").GetComponent<Text>();
        m_achievementBtn = m_Bottom.Find("AchievementButton").GetComponent<Button>();
        m_achievementText = m_achievementBtn.transform.Find("Text").GetComponent<Text>();
        m_medal = m_achievementBtn.transform.Find("Point");
        m_friendBtn = m_Bottom.Find("FriendButton").GetComponent<Button>();
        m_friendText = m_friendBtn.transform.Find("Text").GetComponent<Text>();
        m_friendPoint = m_friendBtn.transform.Find("Point");
        m_serviceBtn = m_Bottom.Find("HistoryButton").GetComponent<Button>();
        m_serviceText = m_serviceBtn.transform.Find("Text").GetComponent<Text>();
        m_servicePoint = m_serviceBtn.transform.Find("Point");
        m_shopBtn = m_Bottom.Find("ShopButton").GetComponent<Button>();
        m_shopBtnText = m_shopBtn.transform.Find("Text").GetComponent<Text>();
        m_shopPoint = m_shopBtn.transform.Find("Point");
        m_textList.Add(m_hangarText);
        m_textList.Add(m_RankListText);
        m_textList.Add(m_achievementText);
        m_textList.Add(m_friendText);
        m_textList.Add(m_serviceText);
        m_textList.Add(m_shopBtnText);
        m_exchangePanel = transform.Find("AircraftExchangePanel");
        m_exchangeReturnBtn = m_exchangePanel.Find("ReturnButton").GetComponent<Button>();
        m_exchangeBtn = m_exchangePanel.Find("ExchangeBtn").GetComponent<Button>();
        m_exchangePanelBtn = m_exchangePanel.GetComponent<Button>();
        m_preview = transform.Find("AircraftPreview").GetComponent<AircraftPreview>();
        // Strips "EXP_" from each level id and keeps the biggest number, e.g. ids EXP_1 to EXP_30
        // give 30. A suffix that is not an integer makes int.Parse throw, and the catch rethrows,
        // so Create stops there.
        foreach (var item in ConfigManager.GetLevelIds())
        {
            int size = 0;

            var findText = item.Replace("EXP_", string.Empty);
            try
            {
                size = int.Parse(findText);
            }
            catch (System.Exception)
            {

                throw;
            }
            if (size > m_nextNeed)
            {
                m_nextNeed = size;
            }
        }
        ShowExperienceInfo();
        m_personalInfoBtn.GetComponent<Button>().onClick.AddListener(ClickPersonalInfo);
        m_serviceBtn.onClick.AddListener(ClickService);
        // Scales the map's x by screen aspect over reference aspect. With a 1920x1080 reference
        // (1.778) and a 2340x1080 screen (2.167) the factor is about 1.219, so x = 100 becomes
        // about 121.9; multiplying by 1f keeps the division in floating point.
        CanvasScaler scaler = UIManager.Instance.canvas.GetComponent<CanvasScaler>();
        Vector3 mapPos = m_homeMap.transform.position;
        float screenAspect = Screen.width / (Screen.height * 1f);
        float referenceAspect = scaler.referenceResolution.x / scaler.referenceResolution.y;
        m_homeMap.transform.position = new Vector3(mapPos.x * (screenAspect / referenceAspect), mapPos.y, mapPos.z);
        if (SingletonTemplate<MySceneManager>.Instance.m_lastType == SceneType.Battle)
        {
            m_fromBattle = true;
        }
        UIManager.SetPanelToPop(m_exchangePanel);
        AddListener();
        // Positions are read before the slide-out calls below so Show has the resting positions to
        // return to.
        m_basePos = m_Bottom.position.y;
        m_basePos2 = m_lowMap.position.y;
        Utility.PanelTitleAnimation(m_Bottom, -39.4f, false);
        Utility.PanelTitleAnimation(m_lowMap, 32f, false);
        for (int i = 0; i < m_textList.Count; i++)
        {
            // Chinese labels use size 32, every other language 40.
            m_textList[i].fontSize = StringManager.Language == "zh_CN" ? 32 : 40;
        }
    }

    void AddListener()
    {
        m_teamBtn.GetComponent<Button>().onClick.AddListener(ClickTeam);
        m_personalGameBtn.GetComponent<Button>().onClick.AddListener(ClickPersonalGame);
        m_hangarBtn.onClick.AddListener(ClickHangar);
        m_skillBtn.onClick.AddListener(ClickSkill);
        m_RankListBtn.onClick.AddListener(ClickRankList);
        m_achievementBtn.onClick.AddListener(ClickAchievement);
        m_friendBtn.onClick.AddListener(ClickFriend);
        m_shopBtn.onClick.AddListener(ClickShop);
        // The arrows pass fixed steps to ChangeAircraft(int): -1 for left, 1 for right.
        m_leftBtn.onClick.AddListener(()=> ChangeAircraft(-1));
        m_rightBtn.onClick.AddListener(() => ChangeAircraft(1));
    }
    public override void Show()
    {
        base.Show();
        Utility.PanelTitleAnimation(m_Bottom, m_basePos, true);
        Utility.PanelTitleAnimation(m_lowMap, m_basePos2, true);
        ShowNewBox();
        // Stores the player's current level, experience and medal count in PlayerManager's Last*
        // fields each time the lobby opens.
        Singleton<PlayerManager>.Instance.LastLevel = Singleton<PlayerManager>.Instance.PlayerInfo.level;
        Singleton<PlayerManager>.Instance.LastExperience = Singleton<PlayerManager>.Instance.PlayerInfo.experience;
        Singleton<PlayerManager>.Instance.LastMedalCount = Singleton<PlayerManager>.Instance.MedalDataList.Count;
        AvatarConfig avatarConfig = ConfigManager.GetAvatarConfig(Singleton<PlayerManager>.Instance.PlayerInfo.avatar);
        m_personalInfoBtn.parent.GetComponent<Image>().overrideSprite
            = UnityEngineExt.AtlasManager.LoadSprite(avatarConfig.IcoPath);
        m_nameText.text = Singleton<PlayerManager>.Instance.PlayerInfo.name;
        if (m_homeMap)
        {
            m_homeMap.SetActive(true);
            RenderSettings.fog = true;
        }
        // Coming back from the hangar, the camera tweens over one second to the lobby spot and the
        // setting button's parent slides in; any other entry snaps the camera there at once.
        if (GlobalData.windowType==WindowType.HangarPanel)
        {
            ShowPersonalGameAnimation();
            Camera.main.transform.DOLocalMove(new Vector3(666, 142, 2582), 1);
        }
        else
        {
            Camera.main.transform.position = new Vector3(666, 142, 2582);
        }
        AircraftConfig config = ConfigManager.GetAircraftConfig(Singleton<PlayerManager>.Instance.PlayerInfo.vehicle_id);
        m_aircraftName.text = config.ShowName;
        m_victoryText.transform.parent.gameObject.SetActive(false);
        // These four subscriptions are removed in Hide; since Show runs on every reopen, skipping
        // that removal would add a duplicate handler each time.
        Singleton<PlayerManager>.Instance.onPlayerInfoChanged.AddListener(ShowExperienceInfo);
        Singleton<PlayerManager>.Instance.onVehicleDataChanged.AddListener(GetAircraftData);
        Singleton<PlayerManager>.Instance.onFriendNews.AddListener(UpdateVictoryNumber);
        Singleton<PlayerManager>.Instance.onRankAwardEvent.AddListener(ShowRankAwardPopUp);
        // The aircraft list must be rebuilt before the preview is loaded, because
        // LoadAircraftPreview searches it for the selected vehicle to set m_index.
        GetAircraftData();
        LoadAircraftPreview();
        if (m_fromBattle)
        {
            m_fromBattle = false;
        }
        else
        {
            GlobalData.windowType = WindowType.MainPanel;
        }
        ShowHistory();
        ShowTopRank();
    }
    void ShowPersonalGameAnimation()
    {
        // From() makes the tween start at x = 300 and move back to the current position over one
        // second.
        m_personalGameBtn.parent.DOMoveX(300, 1).From();
    }
    /// <summary>
    /// Only the first award in the list is shown; an empty list opens nothing. The popup is read
    /// from the current controller right after ShowUI opens it, then placed at sibling index 1.
    /// </summary>
    void ShowRankAwardPopUp(NtfRankAwardList ntf)
    {
        if (ntf.list.Count > 0)
        {
            UIManager.ShowUI(UIInfo.RankAwardPopup, true);
            RankAwardPopup s = UIManager.Instance.m_currentController.GetComponent<RankAwardPopup>();
            s.GetData(ntf.list[0].id, ntf.list[0].rating);
            s.transform.SetSiblingIndex(1);
        }
    }
    void ShowNewBox()
    {

        // Each red dot is shown only when its stored flag equals the string "1"; any other value,
        // empty included, hides it.
        if (PlayerPrefData.NewPaintOrAircraft1 == "1")
        {
            m_aircraftPoint.gameObject.SetActive(true);
        }
        else
        {
            m_aircraftPoint.gameObject.SetActive(false);
        }
        if (PlayerPrefData.NewBox=="1")
        {
            m_shopPoint.gameObject.SetActive(true);
        }
        else
        {  
            m_shopPoint.gameObject.SetActive(false);
        }
        // Passed null because the handler ignores its argument and only reads counts and flags.
        UpdateVictoryNumber(null);
        if (PlayerPrefData.NewMedal == "1")
        {
            m_medal.gameObject.SetActive(true);
        }
        else
        {
            m_medal.gameObject.SetActive(false);
        }
        if (PlayerPrefData.ServiceHint == "1")
        {
            m_servicePoint.gameObject.SetActive(true);
        }
        else
        {
            m_servicePoint.gameObject.SetActive(false);
        }
    }
    void UpdateVictoryNumber(NtfFriendNews n) {
        // If there are pending message counts, the chat red dot is set on.
        if (Singleton<PlayerManager>.Instance.MessageCount.Count > 0)
        {
            PlayerPrefData.FriendChatSign = "1";
        }
        // The friend dot shows if any of the three friend flags is "1". FriendChatSign is only
        // ever set to "1" here, never cleared.
        if (PlayerPrefData.FriendSign == "1" || PlayerPrefData.FriendApplySign == "1" || PlayerPrefData.FriendChatSign == "1")
        {
            m_friendPoint.gameObject.SetActive(true);
        }
        else
        {
            m_friendPoint.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Plays the appear sound and opens the panel for the chosen bottom button; the hangar case
    /// first sets planePanelIndex. An unlisted value still plays the sound but opens nothing.
    /// </summary>
    void ChangeTheButton(BottomBtnType i)
    {
        GameMain.PlaySound(GlobalVar.AudioId.Appear);
        switch (i)
        {
            case BottomBtnType.Hangar:
                UIManager.Instance.planePanelIndex = PlanePanelIndex.Hangar;
                UIManager.ShowUI(UIInfo.HangarPanel);
                break;
            case BottomBtnType.Friend:
                UIManager.ShowUI(UIInfo.SocialPanel);
                break;
            case BottomBtnType.Achievement:
                UIManager.ShowUI(UIInfo.MedalPanel);
                break;
            case BottomBtnType.Shop:
                UIManager.ShowUI(UIInfo.ShopPanel);
                break;
            case BottomBtnType.Skill:
                UIManager.ShowUI(UIInfo.SkillPanel);
                break;
            case BottomBtnType.RankList:
                UIManager.ShowUI(UIInfo.RankListPanel);
                break;
            default:
                break;
        }
    }
    public override void Hide()
    {
        base.Hide();
        // Slides both bars back to the same offsets Create used, so the next Show can animate them
        // in again.
        Utility.PanelTitleAnimation(m_Bottom, -39.4f, false);
        Utility.PanelTitleAnimation(m_lowMap, 32f, false);
        Singleton<PlayerManager>.Instance.onPlayerInfoChanged.RemoveListener(ShowExperienceInfo);
        Singleton<PlayerManager>.Instance.onVehicleDataChanged.RemoveListener(GetAircraftData);
        Singleton<PlayerManager>.Instance.onFriendNews.RemoveListener(UpdateVictoryNumber);
        Singleton<PlayerManager>.Instance.onRankAwardEvent.RemoveListener(ShowRankAwardPopUp);
        // The home map and fog stay on when the current controller is the hangar panel; otherwise
        // both are turned off.
        if (UIManager.Instance.m_currentController.panelInfo!=UIInfo.HangarPanel)
        {
            if (m_homeMap)
            {
                RenderSettings.fog = false;
                m_homeMap.SetActive(false);
            }
        }
    }
    #region 界面显示
    /// <summary>
    /// Sets the level text, then fills the bar with this level's experience. Example: level 5 with
    /// UpExp 1200 and 300 experience gives 300 of 1200. A level above m_nextNeed shows a full bar;
    /// a level with no config leaves the bar's previous values.
    /// </summary>
    void ShowExperienceInfo()
    {
        long realCurrentNeed = Singleton<PlayerManager>.Instance.PlayerInfo.experience;
        long currentLevel = Singleton<PlayerManager>.Instance.PlayerInfo.level;
        m_levelText.text = currentLevel.ToString();
        if (currentLevel > m_nextNeed)
        {
            m_progressStrip.value = m_progressStrip.maxValue;
            return;
        }
        LevelConfig levelConfig = ConfigManager.GetLevelConfig("EXP_" + currentLevel);
        if (levelConfig == null)
        {
            return;
        }
        m_progressStrip.maxValue = levelConfig.UpExp;
        m_progressStrip.value = realCurrentNeed;
    }
    void ShowAircraftDetails()
    {
        // The fade only restarts while this panel is active: alpha is set to 1 and then tweened to
        // 0 over two seconds with an InExpo ease.
        if (gameObject.activeSelf)
        {
            m_tonghuanli.GetComponent<CanvasGroup>().DORestart();
            m_tonghuanli.GetComponent<CanvasGroup>().alpha = 1;
            m_tonghuanli.GetComponent<CanvasGroup>().DOFade(0, 2).SetEase(Ease.InExpo);
        }
        GetAircraftData();
        LoadAircraftPreview();
        AircraftConfig config = ConfigManager.GetAircraftConfig(Singleton<PlayerManager>.Instance.PlayerInfo.vehicle_id);
        m_aircraftName.text = config.ShowName;
        m_victoryText.transform.parent.gameObject.SetActive(false);
    }
    /// <summary>
    /// Only the individual-mode season score is used. A percent other than 100 shows the top-rank
    /// block with colored text, exactly 100 hides it; with several matching entries the last one
    /// wins, and with none the block keeps its previous state.
    /// </summary>
    void ShowTopRank()
    {
        var scoreList = Singleton<PlayerManager>.Instance.ScoreDataList;
        for (int i = 0; i < scoreList.Count; i++)
        {
            if (scoreList[i].sub_mode != GameSubMode.IndividualMode || scoreList[i].score_cycle != ScoreCycle.ScoreSeason)
            {
                continue;
            }
            if (Utility.GetPercent(scoreList[i].rating) != 100f)
            {
                m_topRankText.transform.parent.gameObject.SetActive(true);
                Utility.SetTOPTextColor(m_topRankText, Utility.GetPercent(scoreList[i].rating), Utility.GetRankString(scoreList[i].rating));
            }
            else
            {
                m_topRankText.transform.parent.gameObject.SetActive(false);
            }
        }
    }

    void ShowHistory()
    {
        // m_isForeshow is set below, so the maintenance notice appears at most once while that
        // flag stays true on GameMain.Instance.
        if (GameMain.Instance.m_isForeshow)
        {
            return;
        }
        // Skips the notice when no maintenance time is set (zero or less) or when
        // Utility.MaintainingTimeIsLegal rejects it.
        if (GameMain.Instance.m_maintainingTime <= 0 || !Utility.MaintainingTimeIsLegal(GameMain.Instance.m_maintainingTime))
        {
            return;
        }
        GameMain.Instance.m_isForeshow = true;
        System.DateTime startTime = Utility.StampToDateTime(GameMain.Instance.m_maintainingTime);
        string dateStr = string.Format(StringManager.GetString("MaintenanceDateString"), startTime.Year, startTime.Month, startTime.Day);
        // "HH" is the 24-hour clock, so the shown start time is not ambiguous between morning
        // and evening.
        string timeStr = startTime.ToString("HH:mm");

        // The value from GetHoursOrMinutes goes into the short template when the duration is under
        // 60 and into the regular template otherwise.
        int hours = Utility.GetHoursOrMinutes(GameMain.Instance.m_durationTime);
        string str;
        string durationStr;
        if (GameMain.Instance.m_durationTime < 60)
        {
            durationStr = string.Format(StringManager.GetString("MaintenanceDurationShortTimeStr"), hours);
        }
        else
        {
            durationStr = string.Format(StringManager.GetString("MaintenanceDurationTimeStr"), hours);
        }

        // The final text joins date and time with a space, then adds the duration; closing the
        // popup also closes the error popup UI.
        str = string.Format(StringManager.GetString("MaintenanceString"), dateStr + " " + timeStr, durationStr);
        UIManager.ShowPopup(PopupType.HintPopup, str, () =>
        {
            UIManager.CloseUI(UIInfo.ErrorPopup);
        }, null, false);
    }

    #endregion
    #region AircraftShow
    /// <summary>
    /// Moves m_index by i with wrap-around. With three aircraft, index 0 and i = -1 gives 2, and
    /// index 2 with i = 1 gives 0. The arrows are only visible when the list has more than one
    /// entry, so the list is never empty here.
    /// </summary>
    void ChangeAircraft(int i)
    {
        GameMain.PlaySound(GlobalVar.AudioId.Inside);
        m_skinIndex = i;
        if (m_index + i < 0)
        {
            m_index = m_confingList.Count - 1;
        }
        else if (m_index + i >= m_confingList.Count)
        {
            m_index = 0;
        }
        else
        {
            m_index += i;
        }
        ChangeAircraft(m_confingList[m_index].ID, Singleton<PlayerManager>.Instance.DictionaryVehicle[m_confingList[m_index].ID]);
        // Both arrows stay disabled for 0.8 seconds via EnableSwitchButtons, so rapid clicks
        // cannot send a second select request meanwhile.
        m_leftBtn.interactable = false;
        m_rightBtn.interactable = false;
        StartCoroutine(EnableSwitchButtons());
    }
    IEnumerator EnableSwitchButtons()
    {
        yield return new WaitForSeconds(0.8f);
        m_leftBtn.interactable = true;
        m_rightBtn.interactable = true;
    }
    /// <summary>
    /// Keeps only vehicles marked usable that also have an aircraft config. With one or none the
    /// arrows are hidden, since there is nothing to switch to.
    /// </summary>
    void GetAircraftData()
    {
        m_confingList.Clear();
        foreach(var item in Singleton<PlayerManager>.Instance.VehicleDataList)
        {
            AircraftConfig config = ConfigManager.GetAircraftConfig(item.id);
            if (item.usable&&config!=null)
            {
                m_confingList.Add(config);
            }
        }
        if (m_confingList.Count<=1)
        {
            m_leftBtn.gameObject.SetActive(false);
            m_rightBtn.gameObject.SetActive(false);
        }
        else
        {
            m_leftBtn.gameObject.SetActive(true);
            m_rightBtn.gameObject.SetActive(true);
        } 
    }
    /// <summary>
    /// If the selected vehicle is not in the list, m_index keeps its previous value; the preview
    /// still loads the selected vehicle id.
    /// </summary>
    void LoadAircraftPreview()
    {
        m_aircraftID = Singleton<PlayerManager>.Instance.PlayerInfo.vehicle_id;
        for (int i = 0; i < m_confingList.Count; i++)
        {
            if (m_confingList[i].ID==m_aircraftID)
            {
                m_index = i;
                break;
            }
        }
        m_preview.Load(m_aircraftID,m_skinIndex, true, true);
    }
    /// <summary>
    /// Sends the select request with a 5-second timeout. Success refreshes the fade, list, preview
    /// and name through ShowAircraftDetails; InvalidID shows a hint popup; any other code does
    /// nothing.
    /// </summary>
    void ChangeAircraft(string id, int index)
    {
        Protocols.ReqSelectVehicle req = new Protocols.ReqSelectVehicle();
        req.vehicle_id = id;
        req.vehicle_index = index;
        Singleton<PlayerManager>.Instance.RequestAndReceiveMessage<Protocols.ReqSelectVehicle, Protocols.AckSelectVehicle>
            (req, (s) =>
            {
                if (s.error_code==ItemError.Success)
                {
                    ShowAircraftDetails();
                }
                else if(s.error_code== ItemError.InvalidID)
                {
                    UIManager.ShowPopup(PopupType.HintPopup, "ChooseOtherPlannes", null, null, false);
                }
            }, 5f);
    }
    #endregion
    #region 点击事件
    /// <summary>
    /// The panel is read from m_currentController right after ShowUI, so ShowUI must have made it
    /// current before the player info and score list are passed in.
    /// </summary>
    private static void ClickPersonalInfo()
    {
        UIManager.ShowUI(UIInfo.UserInfoPanel, true);
        UserInfoPanel userInfoPanel = UIManager.Instance.m_currentController.GetComponent<UserInfoPanel>();
        userInfoPanel.SetUserInfoPanel(Singleton<PlayerManager>.Instance.PlayerInfo, Singleton<PlayerManager>.Instance.ScoreDataList);
        GameMain.PlaySound(GlobalVar.AudioId.Appear);
    }
    /// <summary>
    /// Requests a new individual-mode team. When the reply arrives the exchange panel is hidden and
    /// the ready panel is opened, fetched through m_NoPopcurrentController, and given the team id,
    /// owner and battle info from the reply.
    /// </summary>
    private void ClickTeam()
    {
        GameMain.PlaySound(GlobalVar.AudioId.Appear);
        ReqCreateTeam req = new ReqCreateTeam();
        req.gameSubMode = GameSubMode.IndividualMode;
        Singleton<PlayerManager>.Instance.RequestAndReceiveMessage<ReqCreateTeam, AckCreateTeam>(req, (ack) =>
        {
            m_exchangePanel.gameObject.SetActive(false);
            UIManager.ShowUI(UIInfo.MultiplayerReadyPanel, true);
            MultiplayerReadyPanel readyPanel = UIManager.Instance.m_NoPopcurrentController.GetComponent<MultiplayerReadyPanel>();
            readyPanel.GetTeamData(ack.teamID, ack.owner, ack.battle_info, GameSubMode.IndividualMode);
        }, 5f);
    }
    /// <summary>
    /// Opens the personal game panel directly rather than through ChangeTheButton.
    /// </summary>
    private void ClickPersonalGame()
    {
        GameMain.PlaySound(GlobalVar.AudioId.Appear);
        UIManager.ShowUI(UIInfo.PersonalGamePanel);
    }
    private void ClickHangar()
    {
        ChangeTheButton(BottomBtnType.Hangar);
    }
    private void ClickSkill()
    {
        ChangeTheButton(BottomBtnType.Skill);
    }
    private void ClickRankList()
    {
        ChangeTheButton(BottomBtnType.RankList);
    }
    private void ClickAchievement()
    {
        ChangeTheButton(BottomBtnType.Achievement);
    }
    /// <summary>
    /// Opens the service panel before the sound plays, the reverse of the bottom buttons' order.
    /// </summary>
    private static void ClickService()
    {
        UIManager.ShowUI(UIInfo.ServicePanel, true);
        GameMain.PlaySound(GlobalVar.AudioId.Appear);
    }
    /// <summary>
    /// Friend, shop and the other bottom-bar handlers all go through ChangeTheButton, which plays
    /// the sound and picks the panel.
    /// </summary>
    private void ClickFriend()
    {
       
        ChangeTheButton(BottomBtnType.Friend);
    }
    private void ClickShop()
    {
        ChangeTheButton(BottomBtnType.Shop);
    }
    #endregion
}
