using System;
using SharpServer;
using UnityEngine;
using System.Timers;
using Protocols;
using Google.Protobuf.Collections;
using System.Text;
using System.Collections.Generic;
using System.IO;
using Google.Protobuf;
using static GlobalVar;
using DG.Tweening;

public class PlayerManager : Singleton<PlayerManager>
{
    private SharpServer.Client m_client;
    private IPeer m_peer;

    /// <summary>
    /// 等级经验 记录旧的等级和经验
    /// </summary>
    private int m_lv;
    /// <summary>
    /// Read only by OnPlayerInfo, which compares a new level against it; only this setter writes it
    /// and no code here calls it, so 0 turns the level-up check off.
    /// </summary>
    public int LastLevel
    {
        get
        {
            return m_lv;
        }

        set
        {
            m_lv = value;
        }
    }

    private int m_exp;
    public int LastExperience
    {
        get
        {
            return m_exp;
        }

        set
        {
            m_exp = value;
        }
    }

    /// <summary>
    /// 登录token
    /// </summary>
    private string m_token;

    /// <summary>
    /// player id 
    /// </summary>
    private long m_id;
    /// <summary>
    /// Set by Connect; sent in the verify request and matched against ranking entries in
    /// GetRankNum.
    /// </summary>
    public long PlayerID
    {
        get
        {
            return m_id;
        }
    }
    /// <summary>
    /// 玩家IP
    /// </summary>
    private string m_IP;
    public string IP
    {
        get
        {
            return m_IP;
        }
    }

    /// <summary>
    /// 玩家数据
    /// </summary>
    private PlayerInfo m_info;
    public PlayerInfo PlayerInfo
    {
        get
        {
            return m_info;
        }
    }

    /// <summary>
    /// Replaced by each NtfPlayerInfo and set to null by ClearData; the Connect branch of
    /// OnPeerEvent reads its flags when the verify reply names roles, and it stays null until
    /// OnPlayerInfo has run.
    /// </summary>
    private PlayerData m_playerData;
    public PlayerData PlayerData
    {
        get
        {
            return m_playerData;
        }
    }
    /// <summary>
    /// 平台登录类型
    /// </summary>
    private AccountType m_accountType;
    public AccountType AccountType
    {
        get
        {
            return m_accountType;
        }
    }
    /// <summary>
    /// 玩家的战机
    /// </summary>
    private RepeatedField<VehicleData> m_vehicleList;
    /// <summary>
    /// Starts as the single default vehicle built by Init, is replaced by the list in each
    /// NtfVehicleList, and is emptied in place by ClearData, so once Init has run it can be empty
    /// but not null.
    /// </summary>
    public RepeatedField<VehicleData> VehicleDataList
    {
        get
        {
            return m_vehicleList;
        }
    }
    /// <summary>
    /// 玩家头像数据
    /// </summary>
    private RepeatedField<AvatarData> m_avatarList = new RepeatedField<AvatarData>();
    /// <summary>
    /// Replaced wholesale by OnAvatarList with no event raised; a caller holding an earlier
    /// returned list keeps the old object.
    /// </summary>
    public RepeatedField<AvatarData> AvatarDataList
    {
        get
        {
            return m_avatarList;
        }
    }
    /// <summary>
    /// 玩家所有飞机ID和索引
    /// </summary>
    private Dictionary<string, int> m_dicVehicle = new Dictionary<string, int>();
    /// <summary>
    /// 玩家所有飞机ID和索引
    /// </summary>
    public Dictionary<string, int> DictionaryVehicle
    {
        // Maps each vehicle id to its position in VehicleDataList; the map is rebuilt on every
        // vehicle list and keeps the first position when an id repeats, so positions match the
        // current list.
        get { return m_dicVehicle; }
    }

    /// <summary>
    /// 玩家所有飞机ID
    /// </summary>
    private HashSet<string> m_airID = new HashSet<string>();
    /// <summary>
    /// 玩家所有涂料ID
    /// </summary>
    private HashSet<string> m_paintID = new HashSet<string>();
    /// <summary>
    /// 涂料ID和索引
    /// </summary>
    private Dictionary<string, int> m_dicpaint = new Dictionary<string, int>();

    /// <summary>
    /// 玩家的静态表情
    /// </summary>
    private RepeatedField<EmojiData> m_emojiList;
    /// <summary>
    /// Null until the first NtfEmojiList arrives, because no initial list is created for it.
    /// </summary>
    public RepeatedField<EmojiData> EmojiDataList
    {
        get
        {
            return m_emojiList;
        }
    }
    /// <summary>
    /// 玩家使用的表情
    /// </summary>
    private string m_emojiUsing;
    public string EmojiUsing
    {
        get
        {
            return m_emojiUsing;
        }
    }
    /// <summary>
    /// 玩家的战绩 本周+本日
    /// </summary>
    private RepeatedField<ScoreData> m_scoreList = new RepeatedField<ScoreData>();
    /// <summary>
    /// Holds every entry of the last NtfScoreList, whatever its cycle; season and week entries are
    /// also copied into the two lists below.
    /// </summary>
    public RepeatedField<ScoreData> ScoreDataList
    {
        get
        {
            return m_scoreList;
        }
    }

    /// <summary>
    /// 总的战绩 VIP-领取
    /// </summary>
    private RepeatedField<ScoreData> m_totalScoreData = new RepeatedField<ScoreData>();
    public RepeatedField<ScoreData> TotalScoreDataList
    {
        get
        {
            return m_totalScoreData;
        }
    }
    /// <summary>
    /// 总的战绩 每日领取1次
    /// </summary>
    private RepeatedField<ScoreData> m_weekScoreData = new RepeatedField<ScoreData>();
    public RepeatedField<ScoreData> WeekScoreDataList
    {
        get
        {
            return m_weekScoreData;
        }
    }
    /// <summary>
    /// 获取的隐藏勋章列表
    /// </summary>
    private RepeatedField<MedalData> m_medalList = new RepeatedField<MedalData>();
    public RepeatedField<MedalData> MedalDataList
    {
        get
        {
            return m_medalList;
        }
    }
    /// <summary>
    /// 拥有的徽章列表
    /// </summary>
    private RepeatedField<CampaignData> m_MedalList = new RepeatedField<CampaignData>();
    /// <summary>
    /// Backed by m_MedalList, which holds CampaignData entries rather than MedalData; replaced by
    /// OnCampaignList and emptied by ClearData.
    /// </summary>
    public RepeatedField<CampaignData> CampaignDataList
    {
        get
        {
            return m_MedalList;
        }
    }

    /// <summary>
    /// 副机列表
    /// </summary>
    private RepeatedField<WingmanData> m_wingmanList;
    /// <summary>
    /// Null until the first NtfWingmanList arrives.
    /// </summary>
    public RepeatedField<WingmanData> WingmanDataList
    {
        get
        {
            return m_wingmanList;
        }
    }

    /// <summary>
    /// 好友消息【玩家ID,消息】
    /// </summary> 
    private Dictionary<long, List<NtfFriendNews>> m_chatData = new Dictionary<long, List<NtfFriendNews>>();
    /// <summary>
    /// Keyed by the friend's player id; each list keeps at most the newest 50 chat notices, oldest
    /// first.
    /// </summary>
    public Dictionary<long, List<NtfFriendNews>> ChatData
    {
        get
        {
            return m_chatData;
        }
    }
    /// <summary>
    /// 发消息的人数
    /// </summary>
    private Dictionary<long, int> m_messageCount = new Dictionary<long, int>();
    /// <summary>
    /// Counts chat notices per friend whose sender name differs from the player's own; OnFriendNews
    /// only ever increments it, starting a new friend at 1.
    /// </summary>
    public Dictionary<long, int> MessageCount
    {
        get
        {
            return m_messageCount;
        }
    }
    /// <summary>
    /// 排行榜列表
    /// </summary>
    private Dictionary<GameSubMode, RepeatedField<TopRankInfo>> m_topRank = new Dictionary<GameSubMode, RepeatedField<TopRankInfo>>();
    /// <summary>
    /// Filled by UpdateTopRank replies and keyed by the sub-mode alone, so a reply for another
    /// score cycle of the same mode replaces the stored list.
    /// </summary>
    public Dictionary<GameSubMode, RepeatedField<TopRankInfo>> TopRank
    {
        get
        {
            return m_topRank;
        }
    }
    /// <summary>
    /// 排行榜刷新时间
    /// </summary>
    private Dictionary<GameSubMode, float> m_topRankRflashTime = new Dictionary<GameSubMode, float>();

    /// <summary>
    /// Last team notice, kept for code that opens the team panel later; set to null by ClearData.
    /// </summary>
    private NtfTeamInfoChange m_TeamInfo;
    /// <summary>
    /// 组队信息
    /// </summary>
    public NtfTeamInfoChange TeamInfo
    {
        get { return m_TeamInfo; }
    }

    private RepeatedField<string> m_boxList = new RepeatedField<string>();
    /// <summary>
    /// 宝箱列表
    /// </summary>
    public RepeatedField<string> BoxList
    {
        get { return m_boxList; }
    }

    /// <summary>
    /// Set by ReqJoinTeam only when a join succeeds during a battle, so the team data outlives the
    /// load of the Main scene that follows.
    /// </summary>
    private AckJoinTeam m_JoinTeam;
    /// <summary>
    /// 组队操作返回信息
    /// </summary>
    public AckJoinTeam JoinTeamInfo
    {
        get
        {
            return m_JoinTeam;
        }
    }

    /// <summary>
    /// Set true by ReqJoinTeam just before it leaves a battle for the Main scene; nothing in this
    /// class sets it back.
    /// </summary>
    private bool m_isPVEToPVP;
    /// <summary>
    /// 是否PVE切花PVP
    /// </summary>
    /// <value><c>true</c> if this instance is pv et o pv; otherwise, <c>false</c>.</value>
    public bool IsPVEToPVP
    {
        get { return m_isPVEToPVP; }
        set { m_isPVEToPVP = value; }
    }

    /// <summary>
    /// Set while an invite popup is open during a battle and cleared by either popup button.
    /// </summary>
    private bool m_InvitedInPVE;
    /// <summary>
    /// pve房邀请切花pvp
    /// </summary>
    /// <value><c>true</c> if this instance is pv et o pv; otherwise, <c>false</c>.</value>
    public bool InvitedInPVE
    {
        get { return m_InvitedInPVE; }
        set { m_InvitedInPVE = value; }
    }

    /// <summary>
    /// -1 turns off the new-medal check in OnMedalList; any other value is compared with the size
    /// of the next medal list. This class never writes it.
    /// </summary>
    private int m_lastMedalCount;
    /// <summary>
    /// 最后一次记录的勋章数量 -1勋章刷新
    /// </summary>
    /// <value>The last medal count.</value>
    public int LastMedalCount
    {
        get { return m_lastMedalCount; }
        set { m_lastMedalCount = value; }
    }

    /// <summary>
    /// 赛季奖励
    /// </summary>
    private RepeatedField<RankAwardData> m_rankAwardList;
    /// <summary>
    /// 赛季奖励列表
    /// </summary>
    public RepeatedField<RankAwardData> RankAwardList
    {
        get
        {
            return m_rankAwardList;
        }
    }

    /// <summary>
    /// Handlers that store state assign it before invoking the matching event, so listeners can
    /// read the new values through the accessors.
    /// </summary>
    public PlyerInfoChangedEvent onPlayerInfoChanged = new PlyerInfoChangedEvent();
    public TopRankEvent onTopRank = new TopRankEvent();
    public FriendNewsEvent onFriendNews = new FriendNewsEvent();
    public EmojiDataChangedEvent onEmojiData = new EmojiDataChangedEvent();
    public VehicleDataChangedEvent onVehicleDataChanged = new VehicleDataChangedEvent();
    public MedalDataChangedEvent onMedalData = new MedalDataChangedEvent();
    public TeamInfoEvent onTeamInfoChanged = new TeamInfoEvent();
    public RefuseTeamEvent onRefuseTeam = new RefuseTeamEvent();
    public TeamChatEvent onTeamChat = new TeamChatEvent();
    public TeamMatchEvent onTeamMatch = new TeamMatchEvent();
    public MatchErrorEvent onMatchError = new MatchErrorEvent();
    public BoxEvent onBoxEvent = new BoxEvent();
    public NewMedalEvent onNewMedalEvent = new NewMedalEvent();
    public RankAwardEvent onRankAwardEvent = new RankAwardEvent();

    public WingmanDataEvent onWingmanDataEvent = new WingmanDataEvent();

    /// <summary>
    /// 最后一次发送心跳的时间
    /// </summary>
    private float m_lastReqHeartBeatTime;
    /// <summary>
    /// 最后一次收到心跳的时间
    /// </summary>
    private float m_lastReciveHeartBeatTime;

    /// <summary>
    /// 维护提示提前的分钟数
    /// </summary>
    private long m_maintainWarningMinutes;

    /// <summary>
    /// Typed UnityEvent subclasses; the type argument, where present, is the message or mode that
    /// the raising handler passes to its listeners.
    /// </summary>
    public class PlyerInfoChangedEvent : UnityEngine.Events.UnityEvent { }

    public class TopRankEvent : UnityEngine.Events.UnityEvent<Protocols.GameSubMode> { }

    public class FriendNewsEvent : UnityEngine.Events.UnityEvent<NtfFriendNews> { }

    public class EmojiDataChangedEvent : UnityEngine.Events.UnityEvent { }

    public class VehicleDataChangedEvent : UnityEngine.Events.UnityEvent { }

    public class MedalDataChangedEvent : UnityEngine.Events.UnityEvent { }

    public class TeamInfoEvent : UnityEngine.Events.UnityEvent<NtfTeamInfoChange> { }

    public class RefuseTeamEvent : UnityEngine.Events.UnityEvent<NtfRefuseTeam> { }
    public class TeamChatEvent : UnityEngine.Events.UnityEvent<NtfTeamChat> { }

    public class TeamMatchEvent : UnityEngine.Events.UnityEvent<AckTeamMatch> { }

    public class MatchErrorEvent : UnityEngine.Events.UnityEvent<NtfQuitMatch> { }

    public class BoxEvent : UnityEngine.Events.UnityEvent<NtfBoxList> { }

    public class NewMedalEvent : UnityEngine.Events.UnityEvent<NtfNewMedal> { }

    public class RankAwardEvent : UnityEngine.Events.UnityEvent<NtfRankAwardList> { }

    public class WingmanDataEvent : UnityEngine.Events.UnityEvent<NtfWingmanList> { }

    /// <summary>
    /// Must run before Connect, which uses m_client without a null check; Update skips the client
    /// while it is null.
    /// </summary>
    public void Init()
    {
        // OnPeerEvent receives every connection state change of this client, including the Connect
        // event that starts verification.
        m_client = new SharpServer.Client("k2uU", 65536, 65536, 32000, OnPeerEvent);

        // Each AddHandler binds one message type to its handler method, so a new server message
        // needs a line here as well as a method.
        m_client.AddHandler<NtfPlayerInfo>(OnPlayerInfo);
        m_client.AddHandler<NtfVehicleList>(OnVehicleList);
        m_client.AddHandler<NtfAvatarList>(OnAvatarList);
        m_client.AddHandler<NtfEmojiList>(OnEmojiList);
        m_client.AddHandler<NtfEmojiUsing>(OnEmojiUsing);
        m_client.AddHandler<NtfScoreList>(OnScoreList);
        m_client.AddHandler<NtfMedalList>(OnMedalList);
        m_client.AddHandler<NtfCampaignList>(OnCampaignList);
        m_client.AddHandler<NtfBattleLoad>(OnBattleLoad);
        m_client.AddHandler<NtfFriendNews>(OnFriendNews);
        m_client.AddHandler<NtfTeamInfoChange>(OnTeamInfo);
        m_client.AddHandler<NtfRefuseTeam>(OnRefuseTeam);
        m_client.AddHandler<NtfTeamChat>(OnTeamChat);
        m_client.AddHandler<AckTeamMatch>(OnTeamMatch);
        m_client.AddHandler<NtfRepeatLogin>(OnRepeatLogin);
        m_client.AddHandler<ReqAckHeartBeat>(OnHeartBeatAck);
        m_client.AddHandler<NtfQuitMatch>(OnQuitTeamMatch);
        m_client.AddHandler<NtfBoxList>(OnBoxList);
        m_client.AddHandler<NtfNewMedal>(OnNewMedal);
        m_client.AddHandler<NtfRankAwardList>(OnRankAward);
        m_client.AddHandler<NtfWingmanList>(OnWingman);
        m_client.AddHandler<ReqAckGuidance>(OnGuidance);
        m_client.AddHandler<NtfPostHint>(OnPostHint);

        // Placeholder player data used until the first NtfPlayerInfo replaces it; ClearData sets
        // it to null and only Init builds it again.
        m_info = new PlayerInfo();
        m_info.name = "无名小";
        m_info.vehicle_id = "SJ-1";
        m_info.vehicle_index = 0;
        m_info.vehicle_nr = 1;
        m_info.paint_id = string.Empty;
        m_info.paint_color = string.Empty;
        m_emojiUsing = string.Empty;

        // One empty paint entry gives the default vehicle a valid paint_index 0, which
        // GetAircraftInfo indexes into directly.
        PaintData temppaint = new PaintData();
        temppaint.id = string.Empty;
        temppaint.current_color = string.Empty;

        VehicleData defaultVehicle = new VehicleData();
        defaultVehicle.id = "SJ-1";
        defaultVehicle.paint_index = 0;
        defaultVehicle.paint_list.Add(temppaint);
        m_vehicleList = new RepeatedField<VehicleData>();
        m_vehicleList.Add(defaultVehicle);

        // Integer division turns the constant into whole minutes, treating it as milliseconds:
        // 300000 gives 5, and anything under 60000 gives 0.
        m_maintainWarningMinutes = Const.MaintainingDelayTime / 1000 / 60;
    }

    /// <summary>
    /// Needs to be called repeatedly, for example each frame, since within this class it is the
    /// only place the client is pumped and heartbeats are timed.
    /// </summary>
    public void Update()
    {
        if (m_client != null) m_client.Update();
        if (m_peer != null && (Time.realtimeSinceStartup - m_lastReqHeartBeatTime) > 10.0f)
        {
            // Runs at most every 10 seconds of real time. If no reply has arrived since the last
            // request, the peer is closed, and the Close branch of OnPeerEvent handles the
            // fallout. Otherwise the next heartbeat is sent. Both times are reset to 0 after
            // verification, so the first pass always sends.
            if (m_lastReciveHeartBeatTime < m_lastReqHeartBeatTime)
            {
                DateTime a = DateTime.Now;

                Debug.LogError(a.ToString("yyyy-MM-dd HH:mm:ss") + "相差分钟数：");
                m_peer.Close(false);
            }
            else
            {
                SendHeartBeat();
            }
        }

        // The maintenance warning is checked only in the Battle and Main scenes, and shows once
        // because GameMain.m_startcountDown is set here and not cleared.
        if (SingletonTemplate<MySceneManager>.Instance.m_currentSceneType == SceneType.Battle
            || SingletonTemplate<MySceneManager>.Instance.m_currentSceneType == SceneType.Main)
        {
            // A zero or past maintenance time skips the check.
            if (GameMain.Instance.m_maintainingTime > 0 && GameMain.Instance.m_maintainingTime > ServerTime)
            {
                // Both stamps go through Utility.StampToDateTime so their difference is a
                // TimeSpan; with 4.5 minutes left and a 5-minute warning, 4.5 <= 5 shows the
                // popup.
                TimeSpan timeSpan = Utility.StampToDateTime(GameMain.Instance.m_maintainingTime) - Utility.StampToDateTime(ServerTime);

                if (!GameMain.Instance.m_startcountDown && timeSpan.TotalMinutes <= m_maintainWarningMinutes)
                {
                    GameMain.Instance.m_startcountDown = true;

                    UIManager.ShowPopup(PopupType.HintPopup, string.Format(StringManager.GetString("UI_RETURN_TO_LOBBY"), m_maintainWarningMinutes), null, null, false);
                }
            }
        }
    }

    /// <summary>
    /// 发送心跳
    /// </summary>
    public void SendHeartBeat()
    {
        // Stamped before sending, so the check in Update waits a full 10 seconds for the reply to
        // this request.
        m_lastReqHeartBeatTime = Time.realtimeSinceStartup;
        // The server echoes ctime back, and OnHeartBeatAck measures the round trip from it.
        ReqAckHeartBeat hearbeat = new ReqAckHeartBeat();
        hearbeat.ctime = Utility.Timestamp;
        RequestMessage(hearbeat);
    }

    /// <summary>
    /// 心跳包回复
    /// </summary>
    private void OnHeartBeatAck(ReqAckHeartBeat bt)
    {
        // Any reply, even one rejected as a clock sample below, marks the link alive for the
        // timeout check in Update.
        m_lastReciveHeartBeatTime = Time.realtimeSinceStartup;
        long ctime = Utility.Timestamp;
        // Round trip in Utility.Timestamp units, from the echoed send time to now; PingDelay
        // halves it.
        m_pingDelayTime = ctime - bt.ctime;
        // A sample counts only when it is non-negative and lower than the smallest seen so far;
        // the first valid one always beats long.MaxValue. Faster replies give a tighter clock
        // estimate.
        if (m_pingDelayTime >= 0
            && m_pingDelayTime < m_minPingDelayTime * 1.3f
            && m_pingDelayTime < m_minPingDelayTime)
        {
            m_minPingDelayTime = m_pingDelayTime;
            // Treats stime as stamped halfway through the round trip, so the offset is the
            // midpoint minus stime. Sent at 1000, received at 1100, stime 5050: offset 1050 - 5050
            // = -4000, and ServerTime at local 1200 reads 5200.
            m_serverTime = (bt.ctime + ctime) / 2 - bt.stime;
        }
    }

    /// <summary>
    /// id and token are kept for the verify request sent from the Connect branch of OnPeerEvent;
    /// the address is kept for the IP accessor.
    /// </summary>
    public void Connect(string adress, int port, long id, string token, AccountType accountType)
    {
        Debug.Log("Connect message sent! Server IP: " + adress + ", Port: " + port);
        if (m_peer != null)
        {
            // Any existing peer is closed before reconnecting. Closing it raises Close, which
            // resets m_peer.
            m_peer.Close(true);
        }
        m_client.Connect(adress, port, 3, 3.0f);
        m_id = id;
        m_token = token;
        m_IP = adress;
        m_accountType = accountType;

        // Guest accounts have their id saved as text in PlayerPrefData.GuestPlayerID.
        if (accountType == AccountType.Guest)
        {
            PlayerPrefData.GuestPlayerID = id.ToString();
        }
    }

    /// <summary>
    /// 改名改头像
    /// </summary>
    /// <param name="avatarId"></param>
    /// <param name="name"></param>
    public void SendChangeAvatarMessage(string avatarId, string name)
    {
        ReqChangeNickAvatar req = new ReqChangeNickAvatar();
        req.name = name;
        req.avatar = avatarId;
        // The reply becomes popup text: most codes map to localized strings, RoleExist shows the
        // server's error_result as sent, and an unlisted code leaves the text empty. Without a
        // peer nothing is sent and no popup appears.
        Singleton<PlayerManager>.Instance.RequestAndReceiveMessage<ReqChangeNickAvatar, AckChangeNickAvatar>(req, (AckChangeNickAvatar ack) =>
        {
            string errorMsg = string.Empty;
            RenameError errorCode = ack.error_code;
            switch (errorCode)
            {
                case RenameError.Unexpected:
                    errorMsg = StringManager.GetString("UI_Error_Unexpected");
                    break;
                case RenameError.IllegalName:
                    errorMsg = StringManager.GetString("UI_Error_InvalidName");
                    break;
                case RenameError.RoleExist:
                    errorMsg = ack.error_result;
                    break;
                case RenameError.Succeed:
                    errorMsg = StringManager.GetString("UI_Error_Success");
                    break;
                case RenameError.NoneTime:
                    errorMsg = StringManager.GetString("UI_Error_Changeh");
                    break;
                default:
                    break;
            }

            UIManager.ShowPopup(PopupType.HintPopup, errorMsg, null, null, false);
        }, 5.0f);
    }

    /// <summary>
    /// 玩家信息处理
    /// </summary>
    /// <param name="info"></param>
    private void OnPlayerInfo(NtfPlayerInfo info)
    {
        // Both objects are replaced, not merged with the earlier ones.
        m_info = info.info;
        m_playerData = info.data;

        // A level-up counts only against a recorded LastLevel: with LastLevel 4 and a new level 5,
        // the level goes to analytics and NewBox is flagged; with LastLevel 0 nothing happens.
        // LastLevel itself is left unchanged.
        if (m_lv != 0 && m_info.level > m_lv)
        {
            //统计数据
            GameAnalytics.SetUserLevel(m_info.level);
            PlayerPrefData.NewBox = "1";
        }

        onPlayerInfoChanged.Invoke();
    }

    /// <summary>
    /// 飞机的处理
    /// </summary>
    /// <param name="list"></param>
    private void OnVehicleList(NtfVehicleList list)
    {
        // Logs every id received, repeated or not.
        for (int i = 0; i < list.list.Count; i++)
        {
            Debug.Log("CCCLog ==> PlayerManager_OnVehicleList_!有重复值！id: " + list.list[i].id);
        }

        // All four lookups are cleared and rebuilt from the new list, so none keeps entries from
        // an earlier list.
        m_airID.Clear();
        m_paintID.Clear();
        m_dicpaint.Clear();
        m_dicVehicle.Clear();
        m_vehicleList = list.list;

        RepeatedField<PaintData> Teampint;
        int j = 0;
        for (int i = 0; i < list.list.Count; i++)
        {
            // When an id repeats, the map keeps its first position while the set holds it once.
            if (!m_dicVehicle.ContainsKey(list.list[i].id))
            {
                m_dicVehicle.Add(list.list[i].id, i);
            }
            m_airID.Add(list.list[i].id);

            Teampint = list.list[i].paint_list;
            for (j = 0; j < Teampint.Count; j++)
            {
                // Slot 0 of each paint list stays out of the index map but still goes into
                // m_paintID; paints "", P1, P2 give P1 to 1 and P2 to 2. A paint id listed on
                // several vehicles keeps the index from the first vehicle that has it outside slot
                // 0.
                if (j != 0 && !m_dicpaint.ContainsKey(Teampint[j].id))
                {
                    m_dicpaint.Add(Teampint[j].id, j);
                }

                m_paintID.Add(Teampint[j].id);
            }
        }

        // Listeners run only after every lookup has been rebuilt.
        onVehicleDataChanged.Invoke();
    }

    //判断是否存在指定ID的战机
    public bool IsVehicleExist(string id)
    {
        // Answers from the set built by OnVehicleList, so it returns false before the first
        // vehicle list, even for the default vehicle made by Init.
        return m_airID.Contains(id);
    }

    //判断是否存在指定ID的涂料
    public bool IsPaintExist(string id)
    {
        // Includes ids found in slot 0 of any paint list, unlike the index map.
        return m_paintID.Contains(id);
    }

    /// <summary>
    /// 获取指定ID的涂料索引
    /// </summary>
    /// <param name="paintid"></param>
    /// <returns></returns>
    public int GetPaintIndex(string paintid)
    {
        int index;
        // An empty or unknown id yields 0, the slot OnVehicleList leaves out of the map; the
        // result is a position inside a vehicle's paint_list.
        if ((paintid == string.Empty) || (!m_dicpaint.ContainsKey(paintid)))
        {
            index = 0;
        }
        else
        {
            index = m_dicpaint[paintid];
        }
        return index;
    }

    /// <summary>
    /// 头像应答
    /// </summary>
    /// <param name="message"></param>
    private void OnAvatarList(NtfAvatarList message)
    {
        // No event is raised for avatar changes.
        m_avatarList = message.list;
    }

    /// <summary>
    /// 表情应答
    /// </summary>
    /// <param name="message"></param>
    private void OnEmojiList(NtfEmojiList message)
    {
        m_emojiList = message.list;
        onEmojiData.Invoke();
    }

    /// <summary>
    /// 使用表情应答
    /// </summary>
    /// <param name="message"></param>
    private void OnEmojiUsing(NtfEmojiUsing message)
    {
        // Stores the ids string exactly as sent.
        m_emojiUsing = message.ids;
    }

    /// <summary>
    /// 积分应答
    /// </summary>
    /// <param name="message"></param>
    private void OnScoreList(NtfScoreList message)
    {
        // The season and week lists are rebuilt each time, while m_scoreList takes the new list
        // object.
        m_totalScoreData.Clear();
        m_weekScoreData.Clear();

        m_scoreList = message.list;

        for (int i = 0; i < message.list.Count; i++)
        {
            // Entries with any other cycle stay only in ScoreDataList.
            if (message.list[i].score_cycle == ScoreCycle.ScoreSeason)
            {
                m_totalScoreData.Add(message.list[i]);

                // Once set, m_isNoScore stays true for the session, because nothing in this class
                // resets it. Later score lists no longer re-check the IndividualMode daily limit.
                if (m_isNoScore)
                {
                    continue;
                }

                // The daily cap counts as reached when used equals the allowance: with
                // scoreRoundPerDay 3 and 3 used, NoScore becomes true.
                if (message.list[i].sub_mode == GameSubMode.IndividualMode
                    && message.list[i].scoreRoundPerDayUsed == message.list[i].scoreRoundPerDay)
                {
                    NoScore = true;
                    m_isNoScore = true;
                }
            }
            else if (message.list[i].score_cycle == ScoreCycle.ScoreWeek)
            {
                m_weekScoreData.Add(message.list[i]);
            }
        }
    }

    /// <summary>
    /// 勋章应答
    /// </summary>
    /// <param name="message"></param>
    private void OnMedalList(NtfMedalList message)
    {
        // With LastMedalCount 4 and five medals received, NewMedal is set to "1"; the stored count
        // is left for callers to update.
        if (m_lastMedalCount != -1)
        {
            if (message.list.Count > m_lastMedalCount)
            {
                PlayerPrefData.NewMedal = "1";
            }
        }

        m_medalList = message.list;
        onMedalData.Invoke();
    }

    /// <summary>
    /// Passes the notice straight to listeners without storing it.
    /// </summary>
    private void OnNewMedal(NtfNewMedal message)
    {
        onNewMedalEvent.Invoke(message);
    }

    /// <summary>
    /// 徽章应答
    /// </summary>
    /// <param name="message"></param>
    private void OnCampaignList(NtfCampaignList message)
    {
        m_MedalList = message.list;
    }

    private void OnBattleLoad(NtfBattleLoad message)
    {
        // Battle loading is handed to the BattleRoom singleton with the whole notice.
        Singleton<BattleRoom>.Instance.LoadBattle(message);
    }

    /// <summary>
    /// 好友消息
    /// </summary>
    public void OnFriendNews(NtfFriendNews ntf)
    {
        // Each case acts on one kind of news, and onFriendNews is raised afterwards for every
        // kind, including kinds no case handles.
        switch (ntf.news)
        {
            case FriendNews.FriendChange://更新好友信息
                {
                    switch (ntf.friend_operation)
                    {
                        case FriendOperation.NewRequest:
                            PlayerPrefData.FriendApplySign = "1";
                            break;
                        case FriendOperation.AcceptRequst:
                            PlayerPrefData.FriendSign = "1";
                            break;
                        default:
                            break;
                    }
                    break;
                }
            case FriendNews.Postnews://新的邮件
                {
                    UIManager.ShowPopup(PopupType.HintPopup, string.Format(StringManager.GetString("UI_Mail_NewMail"), ntf.name), null, null, false);
                    break;
                }
            case FriendNews.Chat://新的聊天内容
                {
                    if (!m_chatData.ContainsKey(ntf.player_id))
                    {
                        m_chatData.Add(ntf.player_id, new List<NtfFriendNews>());
                    }
                    m_chatData[ntf.player_id].Add(ntf);
                    // Checked after each add, so a list never holds more than 50; the 51st notice
                    // drops the oldest.
                    if (m_chatData[ntf.player_id].Count > 50)
                    {
                        m_chatData[ntf.player_id].RemoveAt(0);
                    }

                    // Notices whose sender name equals the player's own name are stored but
                    // neither counted nor flagged.
                    if (ntf.name != m_info.name)
                    {
                        if (!m_messageCount.ContainsKey(ntf.player_id))
                        {
                            m_messageCount.Add(ntf.player_id, 1);
                        }
                        else
                        {
                            m_messageCount[ntf.player_id]++;
                        }
                        PlayerPrefData.FriendChatSign = "1";
                    }
                    break;
                }
            case FriendNews.InviteGame://组队邀请
                {
                    string hintMsg = string.Format(StringManager.GetString("UI_Feedback_4"), ntf.name);

                    // In a battle the game pauses only while the own aircraft is between Alive and
                    // Die, but the invite flag is set for any battle state.
                    if (SingletonTemplate<MySceneManager>.Instance.m_currentSceneType == SceneType.Battle)
                    {
                        if (Aircraft.Self != null
                            && Aircraft.Self.State >= BattleState.Alive
                            && Aircraft.Self.State < BattleState.Die)//如果我是活着的，暂停游戏
                        {
                            GameMain.OnPauseGame();
                        }
                        m_InvitedInPVE = true;
                    }

                    // Both buttons answer the server and, in a battle, clear the invite flag and
                    // resume the game; accepting goes through ReqJoinTeam, which leaves the battle
                    // on success.
                    UIManager.ShowPopup(PopupType.ChoosePopup, hintMsg, () =>
                    {
                        ReqJoinTeam(ntf.team_id);
                        if (SingletonTemplate<MySceneManager>.Instance.m_currentSceneType == SceneType.Battle)
                        {
                            m_InvitedInPVE = false;
                            GameMain.OnResumeGame();
                        }
                    }, () =>
                    {
                        ReqRefuseTeam(ntf.team_id);
                        if (SingletonTemplate<MySceneManager>.Instance.m_currentSceneType == SceneType.Battle)
                        {
                            m_InvitedInPVE = false;
                            GameMain.OnResumeGame();
                        }
                    }, false);
                    break;
                }
            default:
                break;
        }
        onFriendNews.Invoke(ntf);
    }

    /// <summary>
    /// 组队信息处理
    /// </summary>
    /// <param name="a"></param>
    private void OnTeamInfo(NtfTeamInfoChange a)
    {
        // Stored before the panel is opened and listeners run, so both can read TeamInfo.
        m_TeamInfo = a;
        if (SingletonTemplate<MySceneManager>.Instance.m_currentSceneType == SceneType.Main)
        {
            UIManager.ShowUI(UIInfo.MultiplayerReadyPanel, true);

            // Relies on ShowUI having made the ready panel the current controller; the panel then
            // gets the team id, owner, battle info and sub-mode.
            MultiplayerReadyPanel panel = UIManager.Instance.m_currentController.GetComponent<MultiplayerReadyPanel>();

            panel.GetTeamData(a.teamID, a.owner, a.battle_info, a.gameSubMode);
        }
        onTeamInfoChanged.Invoke(a);
    }

    /// <summary>
    /// 好友组队请求回复
    /// </summary>
    /// <param name="a"></param>
    private void OnRefuseTeam(NtfRefuseTeam a)
    {
        onRefuseTeam.Invoke(a);
    }

    /// <summary>
    /// 好友组队回复
    /// </summary>
    /// <param name="a"></param>
    private void OnTeamChat(NtfTeamChat a)
    {
        onTeamChat.Invoke(a);
    }

    /// <summary>
    /// 否拒绝
    /// </summary>
    /// <param name="a"></param>
    private void OnTeamMatch(AckTeamMatch a)
    {
        onTeamMatch.Invoke(a);
    }

    /// <summary>
    /// 取消匹配
    /// </summary>
    /// <param name="a"></param>
    private void OnQuitTeamMatch(NtfQuitMatch a)
    {
        onMatchError.Invoke(a);
    }

    /// <summary>
    /// 箱子列表
    /// </summary>
    /// <param name="a"></param>
    private void OnBoxList(NtfBoxList a)
    {
        m_boxList = a.list;
        onBoxEvent.Invoke(a);
    }
    /// <summary>
    /// 重复登录
    /// </summary>
    /// <param name="a"></param>
    private void OnRepeatLogin(NtfRepeatLogin a)
    {
        // Other error codes in this notice are ignored.
        if (a.error_code == ConnectError.RepeatLogin_Connect)
        {
            // The close that ClearData makes leads to the login screen, as a log-out does, not to
            // a reconnect that would push the other device out in turn.
            m_isExitLogin = true;
            ClearData();
            UIManager.ShowPopup(PopupType.HintPopup, StringManager.GetString("UI_Error_RepeatLogin"), null, null, false);
        }
    }

    /// <summary>
    /// 赛季奖励领取
    /// </summary>
    /// <param name="a"></param>
    private void OnRankAward(NtfRankAwardList a)
    {
        // Stored and announced first; the loop below only reports bonuses to analytics.
        m_rankAwardList = a.list;
        onRankAwardEvent.Invoke(a);

        Umeng.GA.BonusSource source;
        RankAwardConfig rankAwardConfig;

        for (int i = 0; i < a.list.Count; i++)
        {
            Debug.Log(a.list[i].id);
            // Each award id is looked up in config; the source defaults to 系统奖励 and becomes 赛季奖励
            // or 每周奖励 when the config ID starts with RewardCycle or RewardWeek.
            rankAwardConfig = ConfigManager.GetRankAwardConfig(a.list[i].id);
            source = Umeng.GA.BonusSource.系统奖励;
            if (rankAwardConfig.ID.StartsWith("RewardCycle"))
            {
                source = Umeng.GA.BonusSource.赛季奖励;
            }
            else if (rankAwardConfig.ID.StartsWith("RewardWeek"))
            {
                source = Umeng.GA.BonusSource.每周奖励;
            }

            // Gold and avatar rewards are reported separately, so one award can produce two bonus
            // entries.
            if (rankAwardConfig.Gold > 0)
            {
                GameAnalytics.Bonus((int)rankAwardConfig.Gold, source);
            }

            if (rankAwardConfig.Avatar != string.Empty)
            {
                GameAnalytics.Bonus(rankAwardConfig.Avatar, 1, 0, source);
            }
        }
    }

    /// <summary>
    /// 副机
    /// </summary>
    /// <param name="a"></param>
    private void OnWingman(NtfWingmanList a)
    {
        m_wingmanList = a.list;
        onWingmanDataEvent.Invoke(a);
    }

    /// <summary>
    /// 引导变化
    /// </summary>
    /// <param name="ack"></param>
    private void OnGuidance(ReqAckGuidance ack)
    {
    }

    /// <summary>
    /// 新消息红点提示
    /// </summary>
    /// <param name="hint"></param>
    void OnPostHint(NtfPostHint hint)
    {
        // One hint sets both red-dot flags together.
        PlayerPrefData.NewPost = "1";
        PlayerPrefData.ServiceHint = "1";
    }

    /// <summary>
    /// 获取指定ID的飞机数据
    /// </summary>
    /// <param name="aircraftId"></param>
    /// <returns></returns>
    public VehicleData GetVehicleData(string aircraftId)
    {
        int index = 0;
        VehicleData vehicle = null;
        // Linear search returning the first vehicle with that id, or null when none matches, as
        // after ClearData empties the list.
        for (; index < m_vehicleList.Count; ++index)
        {
            if (m_vehicleList[index].id == aircraftId)
            {
                vehicle = m_vehicleList[index];
                break;
            }
        }

        return vehicle;
    }

    /// <summary>
    /// 处理断线
    /// </summary>
    public void LoginAfterDisconnect()
    {
        // Does nothing without a peer; otherwise ClearData closes it, and the Close branch of
        // OnPeerEvent chooses the next screen.
        if (m_peer != null)
        {
            ClearData();
        }
    }

    /// <summary>
    /// 退出登陆
    /// </summary>
    public void ExitLogin()
    {
        // Set before ClearData closes the peer, so the Close branch of OnPeerEvent already sees it
        // and loads the Login scene. Without a peer nothing is closed and the scene stays.
        m_isExitLogin = true;

        ClearData();
    }

    /// <summary>
    /// 切换语言
    /// </summary>
    public void SwitchLanguage()
    {
        // Same order as ExitLogin: flag first, then ClearData, so the close leads to the Login
        // scene.
        m_isSwitchLanguage = true;

        ClearData();
    }

    /// <summary>
    /// 退出清理数据
    /// </summary>
    private void ClearData()
    {
        // The lists start empty, so this also runs before a log-in (a language switch on the
        // login screen); the vehicle list comes from Init.
        m_vehicleList.Clear();
        m_airID.Clear();
        m_paintID.Clear();
        m_dicpaint.Clear();
        m_dicVehicle.Clear();
        m_avatarList.Clear();
        m_scoreList.Clear();
        m_medalList.Clear();
        m_MedalList.Clear();
        m_chatData.Clear();
        m_topRank.Clear();
        m_topRankRflashTime.Clear();
        // From here PlayerInfo and PlayerData return null until the next NtfPlayerInfo.
        m_info = null;
        m_emojiUsing = string.Empty;
        m_TeamInfo = null;
        m_playerData = null;
        m_boxList.Clear();
        //断开与大厅的连接
        if (m_peer != null)
        {
            // The peer is closed after most of the cache is emptied; the Close branch of
            // OnPeerEvent then acts on the flags set by the caller.
            m_peer.Close(true);
        }
        m_rankAwardList = null;
    }

    /// <summary>
    /// Set by ExitLogin and by a repeat-login notice; nothing here clears it, so every later close
    /// that is not a retry goes to the Login scene.
    /// </summary>
    private bool m_isExitLogin = false;

    public bool IsExitLogin
    {
        get { return m_isExitLogin; }
    }

    /// <summary>
    /// 是否切换语言
    /// </summary>
    private bool m_isSwitchLanguage = false;

    /// <summary>
    /// Latches the daily-cap check in OnScoreList and has no setter.
    /// </summary>
    private bool m_isNoScore = false;

    private bool m_noScore = false;

    /// <summary>
    /// Public both ways, so callers may clear NoScore while the latch above stays set.
    /// </summary>
    public bool NoScore
    {
        get { return m_noScore; }
        set { m_noScore = value; }
    }

    /// <summary>
    /// 计算出来的服务器时间
    /// </summary>
    private long m_serverTime;

    /// <summary>
    /// 服务器时间
    /// </summary>
    public long ServerTime
    {
        // Local timestamp minus the offset measured in OnHeartBeatAck; before any accepted
        // heartbeat the offset is 0 and this is plain local time.
        get { return Utility.Timestamp - m_serverTime; }
    }

    /// <summary>
    /// 最近一次的延迟
    /// </summary>
    private long m_pingDelayTime = -1;
    /// <summary>
    /// 最小延迟
    /// </summary>
    private long m_minPingDelayTime = long.MaxValue;
    /// <summary>
    /// ping值
    /// </summary>
    public long PingDelay
    {
        // Half the last round trip in Utility.Timestamp units; the initial -1 gives 0 by integer
        // division.
        get { return m_pingDelayTime / 2; }
    }

    /// <summary>
    /// 是否连接中
    /// </summary>
    /// <returns></returns>
    public bool IsConnected()
    {
        // True only after a verify reply of Success or Maintain, not when the socket first
        // connects, and false again once Close is reported.
        return m_peer != null;
    }

    /// <summary>
    /// 添加好友
    /// </summary>
    /// <param name="targetid"></param>
    public void ReqAddFriend(long targetid)
    {
        ReqProcessFriend friend = new ReqProcessFriend();
        friend.id = targetid;
        friend.operation = FriendOperation.NewRequest;
        // Success and unlisted codes show nothing; three errors each show their own popup.
        Singleton<PlayerManager>.Instance.RequestAndReceiveMessage<ReqProcessFriend, AckProcessFriend>(friend, (AckProcessFriend ak) =>
        {
            FriendError erro = ak.error_code;
            switch (erro)
            {
                case FriendError.Success_Friend:

                    break;
                case FriendError.InvalidArgument_Friend:
                    UIManager.ShowPopup(PopupType.HintPopup, StringManager.GetString("UI_Error_Super"), null, null, false);
                    break;
                case FriendError.Friend_Exist:
                    UIManager.ShowPopup(PopupType.HintPopup, StringManager.GetString("UI_Error_Aready"), null, null, false);
                    break;
                case FriendError.SelfFriendList_Full:
                    UIManager.ShowPopup(PopupType.HintPopup, StringManager.GetString("UI_Error_Over"), null, null, false);
                    break;
                default:
                    break;
            }
        }, 5.0f);
    }

    /// <summary>
    /// 请求加入玩家房间
    /// </summary>
    public void ReqJoinTeam(long teamId)
    {
        ReqJoinTeam req = new ReqJoinTeam();
        req.teamID = teamId;
        this.RequestAndReceiveMessage<ReqJoinTeam, AckJoinTeam>(req, (AckJoinTeam ack) =>
        {
            // Outside a battle the ready panel opens at once; in a battle the reply is saved and
            // the Main scene loaded, with JoinTeamInfo, IsPVEToPVP and GlobalData.windowType left
            // set for code that runs after the load.
            if (ack.msg == TeamError.Success_Team)
            {
                if (SingletonTemplate<MySceneManager>.Instance.m_currentSceneType != SceneType.Battle)
                {
                    UIManager.ShowUI(UIInfo.MultiplayerReadyPanel, true);

                    MultiplayerReadyPanel panel = UIManager.Instance.m_NoPopcurrentController.GetComponent<MultiplayerReadyPanel>();

                    panel.GetTeamData(ack.teamID, ack.owner, ack.battle_info, ack.gameSubMode);
                }
                else//如果在战斗中，先回到大厅再进入房间
                {
                    m_JoinTeam = ack;

                    m_isPVEToPVP = true;

                    GlobalData.windowType = WindowType.MultiplayerReadyPanel;

                    SingletonTemplate<MySceneManager>.Inst().LoadScene(SceneType.Main);//进入大厅
                }
            }
            else if (ack.msg == TeamError.NoTeam_Team)
            {
                // Each failure code maps to its own popup; other codes show nothing.
                UIManager.ShowPopup(PopupType.HintPopup, StringManager.GetString("UI_Room_No"), null, null, false);
            }
            else if (ack.msg == TeamError.StartGame_Team)
            {
                UIManager.ShowPopup(PopupType.HintPopup, StringManager.GetString("UI_Room_No_in"), null, null, false);
            }
            else if (ack.msg == TeamError.Full_Team)
            {
                UIManager.ShowPopup(PopupType.HintPopup, StringManager.GetString("UI_Room_No_namber"), null, null, false);
            }
        }, 5.0f);
    }

    /// <summary>
    /// 请求拒绝好友进入
    /// </summary>
    private void ReqRefuseTeam(long a)
    {
        // Sent one-way as a notice-typed message carrying the team id and the player's own name;
        // no reply is awaited.
        NtfRefuseTeam req = new NtfRefuseTeam();
        req.teamID = a;
        req.name = PlayerInfo.name;
        this.RequestMessage(req);
    }

    /// <summary>
    /// 发送消息
    /// </summary>
    /// <typeparam name="M"></typeparam>
    /// <param name="message"></param>
    /// <returns></returns>
    public bool RequestMessage<M>(M message) where M : IMessage
    {
        // Returns false with a log when no verified peer exists; otherwise returns whatever
        // IPeer.Request returns.
        if (m_peer == null)
        {
            Debug.LogError("m_peer == null, This message will be not sent! the game can be a abnormal state!");
            return false;
        }

        return m_peer.Request(message);
    }

    void OnPeerEvent(PeerEventType evt, IPeer peer)
    {
        if (evt == PeerEventType.Connect)
        {
            // The new peer serves only this verify request until the reply decides whether it
            // becomes m_peer.
            ReqVerifyWorld req = new ReqVerifyWorld();
            req.id = m_id;
            req.token = m_token;
            // The verify reply has a 10-second timeout.
            peer.RequestAndReceive<ReqVerifyWorld, AckVerifyWorld>(req, (AckVerifyWorld ack) =>
            {
                if (ack.error_code == ConnectError.Success_Connect)
                {
                    m_peer = peer;
                    // Both heartbeat times are reset so Update treats the link as fresh.
                    m_lastReqHeartBeatTime = m_lastReciveHeartBeatTime = 0f;
                    GameAnalytics.Login(req.id);

                    // A non-empty roles string leads on: bit 2 of PlayerData.flags clear starts
                    // guidance, set loads the Main scene. An empty string opens role creation and
                    // reports level 1.
                    if (!string.IsNullOrEmpty(ack.roles))
                    {
                        if ((Singleton<PlayerManager>.Instance.m_playerData.flags & 2L) != 2L)//开始引导
                        {
                            SingletonTemplate<MySceneManager>.Instance.StartGuidance();
                        }
                        else
                        {
                            SingletonTemplate<MySceneManager>.Inst().LoadScene(SceneType.Main);//进入大厅
                        }
                    }
                    else
                    {
                        UIManager.ShowUI(UIInfo.CreatRolePanel, true);
                        GameAnalytics.SetUserLevel(1);
                    }
                }
                else if (ack.error_code == ConnectError.Maintain)
                {
                    // On Maintain the peer is kept and heartbeats start, but no role check or
                    // scene change happens.
                    m_peer = peer;
                    m_lastReqHeartBeatTime = m_lastReciveHeartBeatTime = 0f;
                }

                //补发未完成的单机结算
                if (PlayerPrefData.ReqSingleGameEnd != string.Empty)
                {
                    // Runs after every verify reply, whatever its code. The pending request is
                    // stored as a Latin-1 string, which maps each byte to one char, so GetBytes
                    // restores the original bytes holding one length-delimited message. It is only
                    // sent when m_peer is set.
                    byte[] data = Encoding.Latin1.GetBytes(PlayerPrefData.ReqSingleGameEnd);
                    MemoryStream stream = new MemoryStream(data);
                    ReqSingleGameEnd reqSingle = ReqSingleGameEnd.Parser.ParseDelimitedFrom(stream);
                    stream.Close();
                    // OnSingleGameEnd clears the stored copy, so it is resent on each verified
                    // connection until a reply arrives.
                    RequestAndReceiveMessage<ReqSingleGameEnd, AckSingleGameEnd>(reqSingle, OnSingleGameEnd, 5.0f);
                }
            }, 10.0f);
        }
        else if (evt == PeerEventType.Close)
        {
            // Cleared first so IsConnected turns false and every send fails from here on.
            m_peer = null;

            // While the client is retrying, only a hint is shown outside battles and the retry
            // continues.
            if (m_client.IsRetrying())
            {
                if (SingletonTemplate<MySceneManager>.Instance.m_currentSceneType != SceneType.Battle)
                {
                    UIManager.ShowPopup(PopupType.HintPopup, StringManager.GetString("UI_HintStr_Connect_Fail"), null, null, false);
                }
                return;
            }

            // Exit and language switch take priority over the reconnect prompt.
            if (m_isExitLogin || m_isSwitchLanguage)
            {
                SingletonTemplate<MySceneManager>.Inst().LoadScene(SceneType.Login);
                return;
            }

            // With a network present the popup offers a restart through Client.Init(true); with
            // none, the Login scene is loaded directly.
            if (Application.internetReachability != NetworkReachability.NotReachable)
            {
                UIManager.ShowPopup(PopupType.HintPopup, StringManager.GetString("UI_Circuit_Error"), () =>
                {
                    SingletonTemplate<Client>.Instance.Init(true);
                }, null, false);
            }
            else
            {
                SingletonTemplate<MySceneManager>.Inst().LoadScene(SceneType.Login);
            }
        }
        else if (evt == PeerEventType.ConnectRefuse)
        {
            // A refusal during a retry is ignored; otherwise the popup sends the player to the
            // Login scene on confirm.
            if (m_client.IsRetrying())
            {
                return;
            }

            string hintMsg = StringManager.GetString("UI_HintStr_Connect_Server");
            UIManager.ShowPopup(PopupType.HintPopup, hintMsg, () =>
            {
                SingletonTemplate<MySceneManager>.Inst().LoadScene(SceneType.Login);
            }, null, false);
        }
        else if (evt == PeerEventType.Reconnecting)
        {
            // The lock panel stays up from Reconnecting until Reconnected or ReconnectFailed
            // closes it.
            UIManager.ShowUI(UIInfo.UILockPanel, true);
        }
        else if (evt == PeerEventType.Reconnected)
        {
            UIManager.CloseUI(UIInfo.UILockPanel, null);
        }
        else if (evt == PeerEventType.ReconnectFailed)
        {
            UIManager.CloseUI(UIInfo.UILockPanel, null);
            UIManager.ShowPopup(PopupType.HintPopup, StringManager.GetString("UI_Error_Network"), null, null, false);
        }
    }

    /// <summary>
    /// 单机结算应答
    /// </summary>
    /// <param name="ack"></param>
    public void OnSingleGameEnd(AckSingleGameEnd ack)
    {
        // Cleared before the scene check, so a reply arriving outside a battle still ends the
        // resending in OnPeerEvent.
        PlayerPrefData.ReqSingleGameEnd = string.Empty;

        if (SingletonTemplate<MySceneManager>.Instance.m_currentSceneType != SceneType.Battle)
        {
            return;
        }

        Debug.Log("Single game end acknowledged");

        // Only positive gold is reported.
        if (ack.award.gold > 0)
        {
            GameAnalytics.Bonus(ack.award.gold, Umeng.GA.BonusSource.通关奖励);
        }

        // Listeners of onSingleGameEnd run only after the battle-over panel coroutine calls back.
        StartCoroutine(Singleton<BattleRoom>.Instance.ShowBattleOverPanel(() =>
        {
            Singleton<BattleRoom>.Instance.onSingleGameEnd.Invoke(ack);
        }));
    }

    /// <summary>
    /// 发送消息并等待回调
    /// </summary>
    /// <typeparam name="M1"></typeparam>
    /// <typeparam name="M2"></typeparam>
    /// <param name="message"></param>
    /// <param name="callback"></param>
    /// <param name="timeout"></param>
    /// <returns></returns>
    public bool RequestAndReceiveMessage<M1, M2>(M1 message, Action<M2> callback, float timeout = 5f)
        where M1 : IMessage
        where M2 : IMessage<M2>, new()
    {
        if (m_peer == null)
        {
            Debug.LogError("m_peer == null, This message will be not sent! the game can be a abnormal state!");
            return false;
        }

        // The peer handles the callback and the timeout, 5 seconds by default.
        return m_peer.RequestAndReceive<M1, M2>(message, callback, timeout);
    }

    /// <summary>
    /// 取消回调
    /// </summary>
    public void CancelCallback()
    {
        // No-op without a peer.
        if (m_peer != null)
            m_peer.CancelCallback();
    }

    /// <summary>
    /// 退出房间
    /// </summary>
    /// <param name="team_id"></param>
    public void StopMatch(long team_id)
    {
        // One-way request; no reply is awaited.
        ReqTeamQuitMatch req = new ReqTeamQuitMatch();
        req.team_id = team_id;
        RequestMessage(req);
    }

    /// <summary>
    /// 请求排行榜
    /// </summary>
    /// <param name="subMode"></param>
    /// <param name="scoreCycle"></param>
    public void UpdateTopRank(GameSubMode subMode, ScoreCycle scoreCycle)
    {
        if (m_peer == null)
        {
            return;
        }

        // Per-mode throttle: a mode never requested starts at lastRflashTime 600, and the request
        // is skipped only when Time.time - lastRflashTime is below -600. At Time.time 30 a first
        // request gives -570 and goes out; a repeat 5 seconds after a request at 30 gives 5 and
        // goes out too.
        float refreshInterval = -600.0f;
        float lastRflashTime;
        if (!m_topRankRflashTime.TryGetValue(subMode, out lastRflashTime))
        {
            lastRflashTime = -refreshInterval;
        }

        if (Time.time - lastRflashTime < refreshInterval)
        {
            return;
        }

        // The time is recorded when the request is sent, not when the reply arrives.
        m_topRankRflashTime[subMode] = Time.time;

        ReqTopRank req = new ReqTopRank();
        req.rank_type = subMode;
        req.scoreType = scoreCycle;
        m_peer.RequestAndReceive<ReqTopRank, AckTopRank>(req, (AckTopRank ack) =>
        {
            // Stored under the sub-mode captured from the request, while listeners receive
            // ack.rank_type.
            m_topRank[subMode] = ack.list;

            onTopRank.Invoke(ack.rank_type);
        }, 3.0f);
    }

    /// <summary>
    /// 1-based position of the player's own id in the given list, or -1 when absent; a match in the
    /// third entry gives 3.
    /// </summary>
    public int GetRankNum(RepeatedField<TopRankInfo> listTopRankInfo)
    {
        int rankNum = -1;
        for (int index = 0; index < listTopRankInfo.Count; ++index)
        {
            if (listTopRankInfo[index].player_info.id == m_id)
            {
                rankNum = index + 1;
                break;
            }
        }

        return rankNum;
    }

    public AircraftInfo GetAircraftInfo(string id)
    {
        // Starts from an empty VehicleData whose id is the protobuf default empty string, so no
        // match returns null. The loop does not stop at a match, so the last vehicle with that id
        // wins.
        VehicleData vehicle = new VehicleData();
        int index = 0;
        for (; index < m_vehicleList.Count; ++index)
        {
            if (id == m_vehicleList[index].id)
            {
                vehicle = m_vehicleList[index];
            }
        }

        if (vehicle.id == string.Empty)
        {
            return null;
        }
        AircraftInfo aircraft = new AircraftInfo();
        aircraft.aircraft_id = vehicle.id;
        // paint_index picks the current paint from the vehicle's list; for the default vehicle
        // from Init it is the empty entry, so paint and color are empty strings.
        PaintData paint = vehicle.paint_list[vehicle.paint_index];
        aircraft.paint = paint.id;
        aircraft.color = paint.current_color;
        aircraft.wingman = vehicle.wingmanID;
        return aircraft;
    }

    public AircraftParam GetAircraftParam(string id, int level)
    {
        // The config key joins id, _LV and level, so SJ-1 at level 3 looks up SJ-1_LV3; a missing
        // entry returns null, and each stat is cast to int.
        string key = id + "_LV" + level;
        AircraftAttrConfig aircraftParam = ConfigManager.GetAircraftAttrConfig(key);
        if (aircraftParam == null)
        {
            return null;
        }
        AircraftParam aircraft = new AircraftParam();
        aircraft.max_acceleration = (int)aircraftParam.MaxAcceleration;
        aircraft.max_speed = (int)aircraftParam.MaxSpeed;
        aircraft.attack = (int)aircraftParam.Attack;
        aircraft.aim_lockTime = (int)aircraftParam.AimLockTime;
        aircraft.maneuverability = (int)aircraftParam.Maneuverability;
        aircraft.max_hp = (int)aircraftParam.MaxHP;
        aircraft.boost_power = (int)aircraftParam.BoostPower;
        aircraft.attack_speed = (int)aircraftParam.AttackSpeed;
        aircraft.aim_range = (int)aircraftParam.AimRange;
        aircraft.boost_use = (int)aircraftParam.BoostUse;
        aircraft.stability = (int)aircraftParam.Stability;
        return aircraft;
    }
}
