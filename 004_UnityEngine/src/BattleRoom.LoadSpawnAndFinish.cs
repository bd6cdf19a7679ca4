using System;
using System.Collections;
using System.Linq;
using Protocols;
using DG.Tweening;
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using Google.Protobuf;
using Random = UnityEngine.Random;


public partial class BattleRoom : Singleton<BattleRoom>
{
    // 开始战斗(可以开始通信了)
    public void LoadBattle(NtfBattleLoad ack)
    {
        Debug.Log("Load battle" + ack.battlesvr_ip + "--" + ack.battlesvr_port);
        // Any existing connection is closed before the new battle server connection is opened.
        if (m_peer != null)
            m_peer.Close(true);
        m_client.Connect(ack.battlesvr_ip, ack.battlesvr_port, 3, 3f);
        GameInfo.gameType = GameType.PVP;
        m_battleId = ack.battle_id;
        m_token = ack.token;
        // The load notification is kept because StartPvP needs it once the battle is verified.
        m_reqbeginBattle = ack;
    }

    void ReceiveVerifyBattleAck(AckVerifyBattle a)
    {
        if (a.error_code == BattleError.Success_Battle)
        {
            SingletonTemplate<MySceneManager>.Instance.StartPvP(m_reqbeginBattle);
        }
        else if (a.error_code == BattleError.Reconnect_Success)
        {
            // A successful reconnect shows no popup and changes no scene.
            return;
        }
        else if (a.error_code == BattleError.Reconnect_Fail)
        {
            // Which scene the dialog returns to depends on whether the player is still connected
            // and on the current scene.
            if (PlayerManager.Instance.IsConnected())
            {
                if (SingletonTemplate<MySceneManager>.Instance.m_currentSceneType == SceneType.Battle)
                {
                    UIManager.ShowPopup(PopupType.DialogPanel, StringManager.GetString("IDS_REAPPEAR_DIALOG_CONTENT3"), () => { SingletonTemplate<MySceneManager>.Instance.LoadScene(SceneType.Login); }, null, false);
                }
                else
                {
                    UIManager.ShowPopup(PopupType.DialogPanel, StringManager.GetString("IDS_REAPPEAR_DIALOG_CONTENT2"), () => { SingletonTemplate<MySceneManager>.Instance.LoadScene(SceneType.Main); }, null, false);
                }
            }
            else
            {
                UIManager.ShowPopup(PopupType.DialogPanel, StringManager.GetString("IDS_REAPPEAR_DIALOG_CONTENT2"), () => { SingletonTemplate<MySceneManager>.Instance.LoadScene(SceneType.Main); }, null, false);
            }
        }
    }

    void OnNtfBattleLoading(NtfLoadReady a)
    {
        onLoadBattleSceneEvent.Invoke(a);
    }

    void OnNtfBattleStart(NtfBattleStart a)
    {
        if (GameInfo.gameType == GameType.PVP)
        {
            // The race is started before the aircraft are enabled.
            StartGame(a.launch_time,a.keeper_id);
            for (int i = 0; i < m_leftPlayerIds.Count; i++)
            {
                EnableAircraft(m_leftPlayerIds[i]);
            }
        }
        else if (GameInfo.gameType == GameType.PVE)
        {
            // Seconds until entry, rounded to the nearest whole second; a next_out_time 4600 ms
            // after now gives a count of 5.
            int count = (int)Math.Round((a.next_out_time - Utility.Timestamp)/1000f, 0);
            Debug.LogWarning("Battle enter count down: " + count);
            StartCoroutine(WaitTimer(count));
        }
        onBattleStart.Invoke();
        // A heartbeat goes out right after the battle starts in both modes.
        Singleton<PlayerManager>.Instance.SendHeartBeat();
    }

    /// <summary>
    /// Turns the aircraft component of the player with this id back on.
    /// </summary>
    void EnableAircraft(long id)
    {
        Aircraft aircraft = GetUnitByID(id) as Aircraft;
        if (aircraft != null)
            aircraft.enabled = true;
    }

    // PreloadSkills, SpawnAircraft, SpawnKeeper and SpawnTurrets name classes of another code base
    // (GameObjectManager, ResourceConfigManager, DataUtility, AircraftController...); the project
    // does these jobs in LoadAssets, CreatePlayers, CreateKeeper and CreateTurret, which
    // MySceneManager calls, so this block stays out of the build.
#if false
    public IEnumerator PreloadSkills()
    {
        List<AircraftController> controllerList = new List<AircraftController>();
        
        // Bullets, bombs and missiles are created up to their own max counts within nine rounds; a
        // count above 9 is capped at 9.
        for (int i = 0; i < 9; i++)
        {
            GameObject all;
            if (i < GlobalVar.Const.BulletMaxCount)
            {
                all = GameObjectManager.Instance.CreateBullet(i, ResourceConfigManager.Instance.GetBulletConfig(1).Prefab, null);
                all.SetActive(false);
                AircraftController con = all.GetComponent<BulletController>();
                con.DisableMe();
                controllerList.Add(con);
            }
            
            if (i < GlobalVar.Const.BombMaxCount)
            {
                all = GameObjectManager.Instance.CreateBomb(i, ResourceConfigManager.Instance.GetMissileConfig(1).Prefab, null);
                all.SetActive(false);
                AircraftController con = all.GetComponent<BombController>();
                con.DisableMe();
                controllerList.Add(con);
            }

            if (i < GlobalVar.Const.MissileMaxCount)
            {
                all = GameObjectManager.Instance.CreateMissile(i, ResourceConfigManager.Instance.GetMissileConfig(1).Prefab, null);
                all.SetActive(false);
                AircraftController con = all.GetComponent<MissileController>();
                con.DisableMe();
                controllerList.Add(con);
            }

            // Waiting one frame per round spreads the creation over several frames.
            yield return null;
        }

        // Nothing created here outlives the coroutine; every pooled object is destroyed at the
        // end.
        foreach (var con in controllerList)
            Destroy(con.gameObject);
    }
    
    public IEnumerator SpawnAircraft(int index,bool enemy,PlayerBattleInfo item)
    {
        int player_idx = index;
        Aircraft aircraft = null;
        if (enemy)
        {
            // Enemy aircraft take slots from FirstPlayIndex upward and get a disabled
            // DummyAircraft driven by network moves.
            GameObject  obj = GameObjectManager.Instance.CreateAircraft(GlobalVar.Const.FirstPlayIndex + player_idx,
                ResourceConfigManager.Instance.GetAircraftConfig((int) item.aircraft).Prefab, "EnemyPlayer");
            
            aircraft = obj.AddComponent<DummyAircraft>();
            aircraft.enabled = false;
        }
        else
        {
            // The local player always takes the AircraftMaxCount slot, apart from enemy slots.
            GameObject obj = GameObjectManager.Instance.CreateAircraft(GlobalVar.Const.AircraftMaxCount,
                    ResourceConfigManager.Instance.GetAircraftConfig((int) item.aircraft).Prefab, "SelfPlayer");

            AircraftControl con = obj.GetComponent<AircraftControl>();
            // Attribute must be set before the Anubis impact config is written into it below.
            con.Attribute = DataUtility.GetAircraftConfig((int) item.aircraft);
            con.EnergyRecoverByTime = true;
            aircraft = con;
            con.useMapBoardBleeding = true;
            if (null != item.magenta_sub)
            {               
                con.SetMagentaSkin(item.magenta_sub.weapon,item.magenta_sub.trial);
            }
            if (null != item.artemis_sub)
            {
              
                con.SetArtemisSkin(item.artemis_sub.weapon, item.artemis_sub.trial, item.artemis_sub.wingplane);
            }
            if (item.anubis_sub != null)
            {
                AnubisConfig ImpactConfig = DataUtility.GetImpactConfig((int)item.aircraft, item.anubis_sub.starLevel, item.anubis_sub.impact, 0);
                // A missing impact config only logs a warning; the skin is still applied.
                if (ImpactConfig != null)
                {
                    con.Attribute.AnubisImpactAttr = ImpactConfig;
                }
                else
                {
                    Debug.LogWarning("Skill config is NULL........starLevel......" + item.anubis_sub.starLevel + "  Impact ID" + item.anubis_sub.impact);
                }
                con.SetAnubisSkin(item.anubis_sub.weapon, item.anubis_sub.trial, item.anubis_sub.wingplane);
                
            }
            
        }
        
        // Init runs for both branches, after the component and skins are in place.
        aircraft.Init(index,item);
        yield break;
    }

    public IEnumerator SpawnKeeper()
    {           
        // The keeper takes the MaxPlayerWithAI slot and always uses aircraft config 1.
        GameObject obj = GameObjectManager.Instance.CreateAircraft(GlobalVar.Const.MaxPlayerWithAI,
                ResourceConfigManager.Instance.GetAircraftConfig((int) 1).Prefab,null);
        PlayerBattleInfo item = new PlayerBattleInfo();
        item.aircraft = AircraftFileID.AIRCRAFT_WIZARD;
        item.name = "KEEPER";
        Keeper aircraft = obj.AddComponent<Keeper>();
        
        aircraft.Init(GlobalVar.Const.MaxPlayerWithAI,item);
        m_keeper = aircraft;
        // The keeper's renderers are turned off and its collider is removed, so it cannot be seen
        // or hit.
        foreach (var r in aircraft.GetComponentsInChildren<Renderer>())
            r.enabled = false;

        GameObject.Destroy(aircraft.GetComponent<Collider>());

        yield break;
    }
    public IEnumerator SpawnTurrets()
    {
     
        // Turret indices run on across both loops, giving 0 to 39.
        int index = 0;
        for (int i = 0;i< 20;i++)
        {
            GameObject turret_A = GameObjectManager.Instance.CreateStaticTurret(index,
                ResourceConfigManager.Instance.GetAircraftConfig((int)460101).Prefab);
            Turret aircraft_A = turret_A.AddComponent<Turret>();
            PlayerBattleInfo item_A = new PlayerBattleInfo();
            item_A.aircraft = (AircraftFileID)460101;
            item_A.name = "Turret";
            // Only the first ten turrets of each loop get their own position; the rest share the
            // default position.
            switch (i)
            {
                case 0:
                    turret_A.transform.position = new Vector3(-830f, 10, -1430f);
                    break;
                case 1:
                    turret_A.transform.position = new Vector3(-740f, 10, -1430f);
                    break;
                case 2:
                    turret_A.transform.position = new Vector3(-640f, 10, -1420f);
                    break;
                case 3:
                    turret_A.transform.position = new Vector3(-665f, 10, -1330f);
                    break;
                case 4:
                    turret_A.transform.position = new Vector3(-875f, 15, -1340f);
                    break;
                case 5:
                    turret_A.transform.position = new Vector3(-900f, 10, -1240f);
                    break;
                case 6:
                    turret_A.transform.position = new Vector3(-765f, 10, -1140f);
                    break;
                case 7:
                    turret_A.transform.position = new Vector3(-940f, 10, -1120f);
                    break;
                case 8:
                    turret_A.transform.position = new Vector3(-650f, 10, -1020f);
                    break;
                case 9:
                    turret_A.transform.position = new Vector3(-840f, 10, -1020f);
                    break;
                default:
                    turret_A.transform.position = new Vector3(-900f, 10, -1340f);
                    break;
            }
            aircraft_A.Init(index, item_A);
            index++;
            // One turret is created per frame.
            yield return null;
        }
        for (int i = 0; i < 20; i++)
        {
            GameObject turret_B = GameObjectManager.Instance.CreateStaticTurret(index,
                ResourceConfigManager.Instance.GetAircraftConfig((int)460101).Prefab);
            Turret aircraft_B = turret_B.AddComponent<Turret>();
            PlayerBattleInfo item_B = new PlayerBattleInfo();
            item_B.aircraft = (AircraftFileID)460101;
            item_B.name = "Turret";
            switch (i)
            {
                case 0:
                    turret_B.transform.position = new Vector3(-830f, 10, -1430f);
                    break;
                case 1:
                    turret_B.transform.position = new Vector3(-740f, 10, -1430f);
                    break;
                case 2:
                    turret_B.transform.position = new Vector3(-640f, 10, -1420f);
                    break;
                case 3:
                    turret_B.transform.position = new Vector3(-665f, 10, -1330f);
                    break;
                case 4:
                    turret_B.transform.position = new Vector3(-875f, 15, -1340f);
                    break;
                case 5:
                    turret_B.transform.position = new Vector3(-900f, 10, -1240f);
                    break;
                case 6:
                    turret_B.transform.position = new Vector3(-765f, 10, -1140f);
                    break;
                case 7:
                    turret_B.transform.position = new Vector3(-940f, 10, -1120f);
                    break;
                case 8:
                    turret_B.transform.position = new Vector3(-650f, 10, -1020f);
                    break;
                case 9:
                    turret_B.transform.position = new Vector3(-840f, 10, -1020f);
                    break;
                default:
                    turret_B.transform.position = new Vector3(-900f, 10, -1340f);
                    break;
            }
            aircraft_B.Init(index, item_B);
            index++;
            yield return null;
          
        }
        
        yield break;
    }
#endif

    private void TriggerMapEvent(GameObject otherObj,MapEventType eventType)
    {
        Aircraft otherAircraft = otherObj.GetComponent<Aircraft>();
        // Objects without an Aircraft component are ignored.
        if (!otherAircraft)
        {
            return;
        }
        // Remote players are never killed here; only aircraft simulated on this client are.
        if (otherAircraft.IsNetPlayer())
        {
            return;
        }
        switch (eventType)
        {
            case MapEventType.YuanQiKongQiu:
                // Only flying aircraft die from this hazard, and invincible ones are spared.
                if (otherAircraft.State == BattleState.Fly)
                {
                    if (otherAircraft.HasState(BufferState.Invincible))
                    {
                        return;
                    }
                    // An AI player behind the local player is not killed by the hazard.
                    if (otherAircraft.IsAIPlayer() && otherAircraft.Distance < Aircraft.Self.Distance)
                    {
                        return;
                    }

                    // The aircraft is killed locally first, then the death is reported with
                    // DieByMap.
                    otherAircraft.KillBy(null, null, DeathType.MapDynamic_Death);
                    DieByMap(otherAircraft);
                }
                break;
        }
    }

    private void DieByMap(Aircraft aircraft)
    {
        // The death notification carries the dead aircraft's id and the field death type.
        NtfDeath deathInfo = new NtfDeath();
        deathInfo.idfrom = aircraft.IdentID;
        deathInfo.DeathType = DeathType.MapDynamic_Death;
        NotifyMessage(deathInfo);
    }

   
    private void UpdateAircraftMoveInfo(NtfPlayerMove a, bool withBar = false)
    {
        long plrId = a.mover;
        
        Aircraft aircraft = GetUnitByID(plrId) as Aircraft;
        if (aircraft == null)
        {
            return;
        }
        // Energy and boost level are applied to every known unit, including the local one and AI
        // players, before the early returns below.
        aircraft.Energy = a.mp;
        aircraft.SetSpeedUpLevel (a.boost);
        // The local player's own movement is never overwritten from the network; only its energy
        // and boost come from the message.
        if (aircraft == m_aircraftControl)
            return;
        // AI players are not moved from network messages.
        if (aircraft.IsAIPlayer())
        {
            return;
        }
        // The camera rotation arrives as integers scaled by 100, so a component sent as 71 becomes
        // 0.71.
        aircraft.WingPlaneRotate(new Quaternion(((float)a.backCameraX) / 100, ((float)a.backCameraY) / 100, ((float)a.backCameraZ) / 100, ((float)a.backCameraW) / 100), a.usebackCamera);
        DummyAircraft dummy = aircraft.GetComponent<DummyAircraft>();
        if (dummy != null)
        {
            dummy.Ack_Move(a);
        }
        else
        {
            // A remote non-AI aircraft is expected to always have a DummyAircraft.
            Debug.LogError("You should never reach here!");
        }
    }

    IEnumerator Move_(NtfPlayerMove a, bool withBar, Aircraft aircraft)
    {
        yield break;
    }

    void OnNtfFinishLine(NtfFinishLine a)
    {
        Aircraft aircraft = null;
        // The keeper is removed as soon as any finish notification arrives, and the field is
        // cleared so it is destroyed only once.
        if (m_keeper)
        {
            m_keeper.gameObject.SetActive(true);
            UnityEngine.Object.Destroy(m_keeper.gameObject);
            m_keeper = null;
        }
        aircraft = GetUnitByID(a.idfrom) as Aircraft;
        if (aircraft != null)
        {
            // A total_time above zero counts as a finish in DoFinish.
            aircraft.TotleTime = a.total_time;
            aircraft.DoFinish(a.total_time > 0, (int)a.rank);
            RaceRank();
        }
        // Only the first finish notification starts the leave countdown; later finishers just
        // update their own result.
        if (!isFirstPlayerFinished)
        {
            isFirstPlayerFinished = true;
            Debug.LogFormat("On Receive finish line message:{0}", PlayerManager.Instance.ServerTime);
            // FinishWaitTime is in milliseconds and is passed as whole seconds; 10000 becomes 10.
            StartCoroutine(Leave(Singleton<PlayerManager>.Instance.ServerTime, (int)(GlobalVar.Const.FinishWaitTime / 1000L)));
        }
        // Only the local player's finish shows the battle-over panel.
        if (aircraft != null && aircraft.IsSelfPlayer())
        {
            m_finishOrLeaveTime = Time.time;
            StartCoroutine(ShowBattleOverPanel(null));
        }
    }
    public void PVEFinish(Aircraft airplane,bool ok)
    {
        if (GameInfo.gameType != GameType.PVE)
        {
            return;
        }
        // In test mode the local player's finish only sets TestOver; nothing is reported.
        if (SingletonTemplate<MySceneManager>.Inst().Test)
        {
            if (airplane.IsSelfPlayer())
            {
                SingletonTemplate<MySceneManager>.Inst().TestOver = true;
            }
            return;
        }

        RaceRank();

        // Only these submodes start the leave countdown.
        if ((GameInfo.subMode == GameSubMode.Campaign) || (GameInfo.subMode == GameSubMode.ShengCun) || (GameInfo.subMode == GameSubMode.KnockOutMode))
        {
            if (!isFirstPlayerFinished)
            {
                isFirstPlayerFinished = true;
                StartCoroutine(Leave(Singleton<PlayerManager>.Instance.ServerTime, (int)(GlobalVar.Const.FinishWaitTime / 1000L)));
            }
        }

        // Training never reports a result, and only the local player's finish ends the campaign.
        if (airplane.IsSelfPlayer() && (GameInfo.subMode != GameSubMode.GuidanceMode))
        {
            StopCampaign(ok,false);
        }
    }
    
      

    public void StartCampaign(CampaignConfig config)
    {
        ReqSingleGameStart req = new ReqSingleGameStart();
        req.campaign_id = config.ID;
        PlayerManager.Instance.RequestAndReceiveMessage<ReqSingleGameStart, AckSingleGameStart>(req, (ack) =>
        {
            // The server's go-ahead starts the campaign battle.
            if (ack.error_code == BattleError.Success_Battle)
                SingletonTemplate<MySceneManager>.Inst().StartPVE(config);
        }, 5f);
    }

    public void StopCampaign(bool ok,bool quit)
    {
        GameAnalytics.FinishLevel(SingletonTemplate<MySceneManager>.Instance.m_campaignConfig.ID, ok);
        m_finishOrLeaveTime = Time.time;
        Aircraft airplane = Aircraft.Self;
        // NPCs are cleared before the result is built from the local aircraft.
        Singleton<NpcManager>.Instance.Clear();

        ReqSingleGameEnd notify = new ReqSingleGameEnd();
        notify.singleID = SingletonTemplate<MySceneManager>.Instance.m_campaignConfig.ID;
        notify.result = new BattleResult();
        notify.result.kill = airplane.Kills;
        notify.result.death = airplane.Deaths;
        notify.result.distance = (int)airplane.Distance;
        notify.result.escape = airplane.Escape;
        notify.result.rank = airplane.Rank;
        notify.result.total_time = (int)airplane.TotleTime;
        notify.result.impact = airplane.Impact;
        notify.result.lead_time = (int)SingletonTemplate<PVEGameModeManager>.Instance.MaxLeadTime;
        notify.result.kill_rate = SingletonTemplate<PVEGameModeManager>.Instance.DestructionRate;
        // A failed run reports a total_time of 0.
        if (!ok)
        {
            notify.result.total_time = 0;
        }
        if (quit)
        {
            // Quitting reports a total_time of -1, sends without waiting for a reply and does not
            // store the request.
            notify.result.total_time = -1;
            PlayerManager.Instance.RequestMessage(notify);
            return;
        }

        System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
        notify.WriteDelimitedTo(memoryStream);
        // The length-delimited request is saved in player prefs as a string, one Latin-1 character
        // per byte, before it is sent.
        PlayerPrefData.ReqSingleGameEnd = System.Text.Encoding.Latin1.GetString(memoryStream.ToArray());
        memoryStream.Close();
        // The reply has 10 seconds to arrive before the panel and menu switch run.
        PlayerManager.Instance.RequestAndReceiveMessage<ReqSingleGameEnd, AckSingleGameEnd>(notify, (ack) =>
        {
            // The project's handler of this reply clears the stored request, records the gold and
            // shows the battle-over panel with the result; the lines below it name another code
            // base's analytics and menus and stay out of the build.
            PlayerManager.Instance.OnSingleGameEnd(ack);
#if false
            AnalyticsInterface.LogCommon(CommonEvent.PVE_MATCHEND);
            AnalyticsInterface.LogEvent(AnalyticsInterface.Events.PVE_Failed, new Dictionary<string, string> {
                { "PVE_Difficulty ","Level_Difficuty_" + SingletonTemplate<MySceneManager>.Instance.m_campaignConfig.Difficulty},
                { "PVE_Max_DI", SingletonTemplate<PVEGameModeManager>.Instance.MaxLeadTime.ToString() },
                { "PVE_Max_Speed", SingletonTemplate<PVEGameModeManager>.Instance.MaxLeadTime.ToString() },

            });
          
            ShowBattleOverPanel(() => {

                SingletonTemplate<MySceneManager>.Instance.SwitchToAdventureMenu(BattleResult.BalanceData);

            });
#endif
        }, 10f);
    }

    public void KnockOutCoutDown(long basetime, bool isfirst = false)
    {
        StartCoroutine(_KnockOutCoutDown(basetime, isfirst));
    }
    private IEnumerator _KnockOutCoutDown(long basetime, bool isfirst = false)
    {
        // The base time and the server time are both in milliseconds.
        float time = (basetime - Singleton<PlayerManager>.Instance.ServerTime) / 1000.0f;

        yield return CountDownToStart(basetime, isfirst);
    }

    IEnumerator Leave(long baseTime,int count )
    {
        // Elapsed time uses integer division, so with count 5 the loop keeps running until at
        // least 6000 ms have passed since baseTime.
        while (((Singleton<PlayerManager>.Instance.ServerTime - baseTime) / 1000) <= count )
        {
            Debug.Log("-----------server time-----" + " Current time" + Singleton<PlayerManager>.Instance.ServerTime + " baseTime " + baseTime);
            // Holds the remaining seconds, rounded; at 2400 ms elapsed with count 10 it is 8.
            m_finishOrLeaveTime = (float)Math.Round(count - (Singleton<PlayerManager>.Instance.ServerTime - baseTime) / 1000.0f, 0);
            yield return null;
        }
        m_finishOrLeaveTime = 0;
        if (m_finishOrLeaveTime == 0)
        {
            UnityEngine.Object.Destroy(g_shiner_frame.gameObject);

        }
    }
}
