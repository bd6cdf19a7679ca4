/*
 * Runs the client side of a battle connection and the per-frame battle loop. Init creates the
 * SharpServer client with ClientPeerEventHandler as its connection callback, then registers one
 * handler per battle message type. On connect, the peer is stored and a verify request is sent;
 * Request, NotifyMessage and the heartbeat can send only while that peer is set. Update pumps the
 * client, handles two debug keys and recomputes ranks in battle. It also sends a heartbeat every
 * five seconds and closes the peer when the previous heartbeat got no reply. TickAI moves one
 * shared speed factor for AI aircraft up or down depending on the local player's rank.
 */
using Protocols;
using Google.Protobuf;
using SharpServer;
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class BattleRoom : Singleton<BattleRoom>
{


    /// <summary>
    /// Public events that other code subscribes to; they are created with the object, so listeners
    /// can be added before any battle message is handled.
    /// </summary>
    public CountDownEvent onCountDown = new CountDownEvent();
    public SingleGameEndEvent onSingleGameEnd = new SingleGameEndEvent();
    public BattleEndEvent onBattleEnd = new BattleEndEvent();
    public LoadBattleSceneEvent onLoadBattleSceneEvent = new LoadBattleSceneEvent();
    public BattleStartEvent onBattleStart = new BattleStartEvent();
    public NewMedalEvent onNewMedalEvent = new NewMedalEvent();
    #region MessageDef
    /// <summary>
    /// Server endpoint handed to the client in Init.
    /// </summary>
    private const string IP_PORT = "203.0.113.10:9000";
    /// <summary>
    /// Send buffer size given to the client constructor; the receive size below is passed the same
    /// way.
    /// </summary>
    private const int MAX_SENDSIZE = 65536;
    private const int MAX_RECVSIZE = 65536;
    #endregion

    #region Battle Data
    private long m_battleId;
    private string m_token;
    private NtfBattleLoad m_reqbeginBattle;

    private List<long> m_onItemDeathIdList;

    /// <summary>
    /// TickAI reads m_aircrafts[1] as the aircraft ranked second, so this list is expected in rank
    /// order with at least two entries while it runs.
    /// </summary>
    public List<Aircraft> m_aircraftsUnsorted = new List<Aircraft>();
	public List<Aircraft> m_aircrafts = new List<Aircraft>();

    private List<Turret> m_turrets = new List<Turret>();

    /// <summary>
    /// Speed multiplier shared by all AI aircraft; TickAI clamps it to at least 0.8.
    /// </summary>
    private float m_AIspeedFactor;
    /// <summary>
    /// Time.time when the local player took or kept the lead; 0 means no lead timer is running.
    /// </summary>
    private float m_AIleadTime;
    /// <summary>
    /// Time.time when the local player fell to last place; 0 means no behind timer is running.
    /// </summary>
    private float m_AIbehindTime;
    public List<Turret> Turrets
    {
        get { return this.m_turrets; }
    }
    private Keeper m_keeper;
    private AircraftControl m_aircraftControl;
    private float m_tick;
    private float m_tickRacePath;
    private float m_tickHeartBeat;
    public bool isFirstPlayerFinished = false;
    public int playerCount = 5;
    private long m_gameBeginTime;
    public long GameBeginTime
    {
        get { return m_gameBeginTime; }
    }
    private GameObject m_race;
    private bool m_isBattleEnd;
    public bool IsBattleEnd
    {
        get { return m_isBattleEnd; }
        set { m_isBattleEnd = value; }
    }
    public int PVPAI
    {
        // Stays 0 until a battle load notice has been stored.
        get { return m_reqbeginBattle == null ? 0 : m_reqbeginBattle.AILevel; }
    }
    private SharpServer.Client m_client;
    private IPeer m_peer;
    /// <summary>
    /// Time.realtimeSinceStartup of the last heartbeat sent; m_HeartBeatTimeReceived holds the time
    /// of the last reply.
    /// </summary>
    private float m_HeartBeatTimeRecoded;
    private float m_HeartBeatTimeReceived;
    private float m_HeartBeatTimeRcodedLast;
    public long KeeperId;
    private List<long> m_idList;
    /// <summary>Ids of players who left the battle; a reconnect takes them out again.</summary>
    private List<long> m_leftPlayerIds = new List<long>();
    /// <summary>Ids of players who left before flying; they are hidden when the start countdown ends.</summary>
    private List<long> m_leftBeforeFlyIds = new List<long>();
    /// <summary>Time.time of the local finish, then the seconds left of the leave countdown.</summary>
    private float m_finishOrLeaveTime;
    private GameObject m_aircraftRoot;
    private bool showOverState;
    private GameObject g_shiner_frame;
    #endregion

    #region Public Functions


    public void Init()
    {
            // The client must exist before RegistBattleMessages adds handlers to it, so this order
            // matters.
            m_client = new SharpServer.Client(IP_PORT, MAX_SENDSIZE, MAX_RECVSIZE, 32000, ClientPeerEventHandler);
            RegistBattleMessages();
        // Map events raised by BaseDynamic are routed to TriggerMapEvent.
        BaseDynamic.onMapEvent.AddListener(TriggerMapEvent);
    }
    public bool Request<M>(M message) where M : IMessage
    {
        // Returns false with no peer, that is before the first Connect or after a Close.
        if (m_peer == null) return false;
        return m_peer.Request(message);
    }

    public bool NotifyMessage<M>(M message) where M : IMessage
    {
        if (m_peer == null) return false;
        return m_peer.Notify(message);
    }
    #endregion
    #region Message Handlers
    private void ClientPeerEventHandler(PeerEventType peerEvent, IPeer peer)
    {
        switch (peerEvent)
        {
            case PeerEventType.Connect:
                // Storing the peer enables Request, NotifyMessage and the heartbeat in Update.
                m_peer = peer;
                m_HeartBeatTimeReceived = m_HeartBeatTimeRecoded = 0f;
                // The battle must be verified with the player id, token and battle id before the
                // match proceeds. The reply is handled by ReceiveVerifyBattleAck.
                var req = new Protocols.ReqVerifyBattle();
                req.player_id = PlayerManager.Instance.PlayerID;
                req.token = this.m_token;
                req.battle_id = m_battleId;
                peer.Request(req);
                break;
            case PeerEventType.ConnectRefuse:
                // Once the battle has ended, refused connections are ignored.
                if (this.m_isBattleEnd) break;
                // While the client is still retrying, no popup is shown; otherwise confirming the
                // popup restarts the app.
                if (!this.m_client.IsRetrying())
                {
                    UIManager.ShowPopup(PopupType.SingleConfirmPopup, StringManager.GetString("70714"), () =>
                    {
                        App.ReStart();
                    });
                }
                break;
            case PeerEventType.Close:
                Debug.LogWarning("BattleRoom : Connect Failed !");
                // Clearing the peer stops the heartbeat and makes Request and NotifyMessage return
                // false.
                this.m_peer = null;
                if (this.m_isBattleEnd) break;
                // During retries only a hint popup is shown. Outside the Login scene a restart
                // popup is shown, with a different string when the player is connected and the
                // scene is Battle.
                if (this.m_client.IsRetrying())
                {
                    UIManager.ShowPopup(PopupType.HintPopup, StringManager.GetString("70715"), null, null, false);
                }
                else if (SingletonTemplate<MySceneManager>.Instance.m_currentSceneType != SceneType.Login)
                {
                    if (!PlayerManager.Instance.IsConnected())
                    {
                        UIManager.ShowPopup(PopupType.SingleConfirmPopup, StringManager.GetString("70716"), () =>
                        {
                            App.ReStart();
                        });
                    }
                    else if (SingletonTemplate<MySceneManager>.Instance.m_currentSceneType != SceneType.Battle)
                    {
                        UIManager.ShowPopup(PopupType.SingleConfirmPopup, StringManager.GetString("70716"), () =>
                        {
                            App.ReStart();
                        });
                    }
                    else
                    {
                        UIManager.ShowPopup(PopupType.SingleConfirmPopup, StringManager.GetString("70717"), () =>
                        {
                            App.ReStart();
                        });
                    }
                }
                break;
        }
    }
    #endregion

    #region Message Listener
    /// <summary>
    /// Each message type maps to one handler, so a type registered twice would depend on how
    /// AddHandler treats duplicates.
    /// </summary>
    private void RegistBattleMessages()
    {
        m_client.AddHandler<NtfStartUseItem>(OnNtfSkillAdd);

        m_client.AddHandler<NtfCollision>(OnCollision);
        m_client.AddHandler<NtfItemDisappear>(OnItemDisappear);
        m_client.AddHandler<NtfDoAction>(OnDoAction);

        m_client.AddHandler<NtfBattleStart>(OnNtfBattleStart);
        m_client.AddHandler<NtfBattleData>(OnBattleData);
        m_client.AddHandler<NtfLoadReady>(OnNtfBattleLoading);
        m_client.AddHandler<NtfBattleEnd>(rpc_ntf_battle_end);
        m_client.AddHandler<AckVerifyBattle>(ReceiveVerifyBattleAck);
        m_client.AddHandler<ReqAckBurnItem>(OnAckBurnItem);
        m_client.AddHandler<NtfRelive>(OnPlayerRelive);
        m_client.AddHandler<NtfPickItem>(rpc_ntf_pickitem);
        m_client.AddHandler<NtfLeaveBattle>(rpc_ntf_leave_battle);
        m_client.AddHandler<NtfEscape>(OnNtfEscape);
        m_client.AddHandler<NtfNewMedal>(OnNewMedal);
        m_client.AddHandler<NtfFinishLine>(OnNtfFinishLine);
        m_client.AddHandler<NtfChangeAIControl>(OnAircraftChangeAIControl);
        m_client.AddHandler<NtfDeath>(OnDeath);
        m_client.AddHandler<NtfItemResult>(OnItemResult);
        m_client.AddHandler<NtfReconnectBattle>(rpc_ntf_reconnect_battle);
        m_client.AddHandler<ReqAckHeartBeat>(OnReqAckHeartBeat);
        m_client.AddHandler<NtfKnockOutInfo>(rpc_ntf_knock_out_info);

    }

    public void Update()
    {
        // The client is pumped first each frame, before the debug keys, ranking and heartbeat.
        if (m_client != null) m_client.Update();
        // Debug key: the local aircraft is moved to one unit before the race path's end, and every
        // other aircraft is finished at once.
        if (Input.GetKeyDown(KeyCode.F8))
        {
            for (int i = 0; i < m_aircrafts.Count; i++)
            {
                if (m_aircrafts[i] == Aircraft.Self)
                {
                    Vector3 position = MySceneManager.RacePath.PositionFromDistance(MySceneManager.RacePath.MaxDistance - 1f);
                    Aircraft.Self.transform.position = position;
                    Aircraft.Self.RacePath.SetDistance(MySceneManager.RacePath.MaxDistance - 1f, false);
                }
                else
                {
                    m_aircrafts[i].Finish(true);
                }
            }
        }
        if (Input.GetKeyDown(KeyCode.F11))
        {
            // The screenshot goes to a Screenshots folder two levels above the data path, with a
            // time-stamped name so captures do not overwrite each other.
            string path = Application.dataPath + "/../../Screenshots/ScreenShot" + DateTime.Now.ToString("_yyyy_MM_dd_HH_mm_ss") + ".png";
            ScreenCapture.CaptureScreenshot(path);
        }

        // Ranking is recomputed every 20th frame, not every frame. It runs only in the battle
        // scene and once the player's aircraft state is at least Fly.
        if (SingletonTemplate<MySceneManager>.Inst().m_currentSceneType == SceneType.Battle && Aircraft.Self && Aircraft.Self.State >= BattleState.Fly)
        {
            // Arena sub-mode ranks with ArenaRank; every other mode uses RaceRank.
            if (GameInfo.subMode == GameSubMode.ArenaMode)
            {
                if (Time.frameCount % 20 == 0)
                {
                    ArenaRank();
                }
            }
            else if (Time.frameCount % 20 == 0)
            {
                RaceRank();
            }
            // Unlike the ranking, turret respawn checks run every frame in PVE.
            if (GameInfo.gameType == GameType.PVE)
            {
                foreach (Turret turret in m_turrets)
                {
                    turret.CheckRespawn();
                }
            }
        }

        // Heartbeats stop once the battle has ended or the connection is gone.
        if (m_isBattleEnd) return;
        if (m_peer == null) return;
        // Example: a heartbeat sent at 100.0 s and answered at 100.3 s means that after 105 s the
        // reply time is the later one, so another is sent. With no reply, the reply time stays
        // older and the peer is closed.
        if (Time.realtimeSinceStartup - m_HeartBeatTimeRecoded > 5f)
        {
            // Both stamps are reset to 0 on Connect, so the first pass after connecting sends
            // a heartbeat instead of closing.
            if (m_HeartBeatTimeReceived < m_HeartBeatTimeRecoded)
            {
                DateTime time = DateTime.Now;
                Debug.LogError(time.ToString("yyyy-MM-dd HH:mm:ss") + "String is Equals null");
                this.m_peer.Close(false);
            }
            else
            {
                SendHeartBeat();
            }
        }
    }

    /// <summary>
    /// If the player leads for more than 3 s the factor rises by 0.05 per 3 s; if last, it falls
    /// the same way; in between, it resets to 1. The factor is then clamped and pushed to the AI
    /// aircraft.
    /// </summary>
    private void TickAI()
    {
        float lastFactor = m_AIspeedFactor;
        float target = 1.2f;
        if (Aircraft.Self.Rank == 0)
        {
            if (m_AIleadTime == 0f)
            {
                m_AIleadTime = Time.time;
            }
            else if (Time.time - m_AIleadTime > 3f)
            {
                m_AIleadTime = Time.time;
                m_AIspeedFactor += 0.05f;
            }
            m_AIbehindTime = 0f;
            // The ceiling grows by 0.05 for each full 200 units of lead. Example: distances 1000
            // and 550 give 450 / 200 = 2.25, truncated to 2, so target = 1.3.
            target = 1.2f + (int)((Aircraft.Self.Distance - m_aircrafts[1].Distance) / 200.0f) * 0.05f;
        }
        else if (Aircraft.Self.Rank == m_aircrafts.Count - 1)
        {
            if (m_AIbehindTime == 0f)
            {
                m_AIbehindTime = Time.time;
            }
            else if (Time.time - m_AIbehindTime > 3f)
            {
                m_AIbehindTime = Time.time;
                m_AIspeedFactor -= 0.05f;
            }
            m_AIleadTime = 0f;
        }
        else
        {
            m_AIleadTime = 0f;
            m_AIbehindTime = 0f;
            m_AIspeedFactor = 1f;
        }

        // Fair sub-mode never lets AI go faster than normal, whatever the lead.
        if (GameInfo.subMode == GameSubMode.Fair)
        {
            m_AIspeedFactor = Mathf.Clamp(m_AIspeedFactor, 0.8f, 1f);
        }
        else
        {
            m_AIspeedFactor = Mathf.Clamp(m_AIspeedFactor, 0.8f, target);
        }

        // The aircraft are left untouched when the clamped factor did not change.
        if (lastFactor == m_AIspeedFactor)
            return;

        foreach (Aircraft air in this.m_aircrafts)
        {
            if (!air.IsAIPlayer())
                continue;

            // Only AI-controlled aircraft take the shared factor; players keep their own speed.
            air.AIAutoSpeedFactor = this.m_AIspeedFactor;
        }
    }

    public void SendHeartBeat()
    {
        // Stamped before sending, so the next check in Update compares the reply time against this
        // send.
        m_HeartBeatTimeRecoded = Time.realtimeSinceStartup;
        Protocols.ReqAckHeartBeat req;
        req = new Protocols.ReqAckHeartBeat();
        req.ctime = Utility.Timestamp;
        m_peer.Request(req);
    }

    private void OnReqAckHeartBeat(ReqAckHeartBeat resp)
    {
        // Any reply counts, so Update's comparison only tells whether an answer came after the
        // last send.
        m_HeartBeatTimeReceived = Time.realtimeSinceStartup;
    }
    #endregion
}
