/*
 * Handles server notices during a battle (knockouts, battle end, players leaving and reconnecting,
 * item pickups) and keeps the rank order of the aircraft in m_aircrafts. Each notice finds its
 * unit through GetUnitByID, which checks the keeper first and then the aircraft list. Leave and
 * reconnect work as a pair over m_leftPlayerIds and m_leftBeforeFlyIds: Destroy hides an aircraft,
 * and a reconnect shows it again. StartGame stores the begin time, and rpc_ntf_battle_end drops
 * any notice whose launch_time does not match it. Clear resets all of this state and stops this
 * object's coroutines.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using UnityEngine;
using Protocols;
using UnityEngine.Events;

public partial class BattleRoom : Singleton<BattleRoom>
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    void rpc_ntf_knock_out_info(Protocols.NtfKnockOutInfo ntf)
    {
        // A next_out_time of zero skips the countdown. Otherwise the time left is divided by 1000
        // and rounded with Math.Round's default to-even rule, so 5400 gives 5 and 2500 gives 2.
        if (ntf.next_out_time != 0)
        {
            int timer;
            // PVP measures against the server clock, and other game types use the local
            // Utility.Timestamp.
            if (GameInfo.gameType == GameType.PVP)
            {
                timer = (int)Math.Round((ntf.next_out_time - PlayerManager.Instance.ServerTime) / 1000f, 0);
            }
            else
            {
                timer = (int)Math.Round((ntf.next_out_time - Utility.Timestamp) / 1000f, 0);
            }
            StartCoroutine(WaitKnockOutTimer(timer));
        }
        for (int i = 0; i < m_aircrafts.Count; i++)
        {
            if (m_aircrafts[i].IdentID == ntf.id)
            {
                // With no next knockout time, DoFinish runs only for rank 0. Other ranks still
                // receive the rank and Knockout state below.
                if (ntf.next_out_time == 0)
                {
                    if (ntf.rank == 0)
                    {
                        m_aircrafts[i].DoFinish(true, ntf.rank);
                    }
                }
                else
                {
                    m_aircrafts[i].DoFinish(false, ntf.rank);
                }
                m_aircrafts[i].Rank = ntf.rank;
                m_aircrafts[i].State = BattleState.Knockout;
                m_aircrafts[i].OverloadFactor = 0.6f;
                break;
            }
        }
        // This runs even when no aircraft matched ntf.id, so Aircraft.Self must already be set.
        Aircraft.Self.onRankChanged.Invoke();
        // Only other players' aircraft are hidden, and the local aircraft stays active.
        if (ntf.id != Singleton<PlayerManager>.Instance.PlayerID)
        {
            Destroy(ntf.id);
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    IEnumerator WaitKnockOutTimer(int timer)
    {
        yield return null;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    void rpc_ntf_battle_end(NtfBattleEnd bat)
    {
        Debug.Log("<color=yellow>click server</color>");
        // A zero m_gameBeginTime, as set after the local player leaves or after Clear, makes every
        // notice with a nonzero launch_time return here.
        if (m_gameBeginTime != bat.launch_time)
        {
            return;
        }
        m_isBattleEnd = true;
        foreach (var b in bat.result)
        {
            // Result entries whose id resolves to no Aircraft are skipped.
            Aircraft aircraft = GetUnitByID(b.id) as Aircraft;
            if (aircraft != null)
            {
                aircraft.SetResult(b);
            }
        }
        // Ranks are recomputed after all results are applied and before the panel coroutine
        // starts.
        RaceRank();
        // The panel, once shown, is handed the results (BattleOverPanel listens to onBattleEnd).
        StartCoroutine(ShowBattleOverPanel(() => { onBattleEnd.Invoke(bat); }));
        Singleton<Statistics>.Instance.OnGameEnd();
        GameAnalytics.PVPCount(true);
        // Only the local player's award entry is read, and gold is reported only when it is above
        // zero.
        foreach (var i in bat.award)
        {
            if (i.id == Singleton<PlayerManager>.Instance.PlayerID)
            {
                if (i.gold > 0)
                {
                    GameAnalytics.Bonus(i.gold, Umeng.GA.BonusSource.每日任务);
                }
                break;
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public IEnumerator ShowBattleOverPanel(UnityAction dataAction)
    {
        // WaitShowBattleOver waits out the finish animation, shows the panel and then runs the
        // callback, so the panel is listening before the callback hands it the result.
        yield return WaitShowBattleOver(dataAction);
        // Set only after WaitShowBattleOver has finished, callback included.
        showOverState = true;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    void rpc_ntf_leave_battle(NtfLeaveBattle bat)
    {
        // Every leave is recorded here, whatever state the unit is in.
        m_leftPlayerIds.Add(bat.player_id);
        Unit unit = GetUnitByID(bat.player_id);
        // Zeroing the begin time makes a later battle-end notice fail the launch_time check.
        if (bat.player_id == PlayerManager.Instance.PlayerID)
        {
            m_gameBeginTime = 0;
        }
        if (unit != null)
        {
            Debug.LogWarning(GetUnitByID(bat.player_id).Name + " is not found");
        }
        if (unit != null)
        {
            Aircraft aircraft = unit as Aircraft;
            // Aircraft in state Fly or later are hidden at once. Others are kept in the pending
            // set, and a reconnect removes them from both sets.
            if (aircraft != null && aircraft.State >= BattleState.Fly)
            {
                Destroy(bat.player_id);
                return;
            }
        }
        // Also reached when the id matches no unit or a unit that is not an Aircraft.
        m_leftBeforeFlyIds.Add(bat.player_id);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Destroy(long dropID)
    {
        Unit unit = GetUnitByID(dropID);
        if (unit != null)
        {
            Aircraft aircraft = unit.gameObject.GetComponent<Aircraft>();
            aircraft.State = BattleState.Disconnected;
            aircraft.Shadow.SetActive(false);
            aircraft.sfxManager.DestroyAllFx();
            aircraft.gameObject.SetActive(false);
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    void rpc_ntf_reconnect_battle(NtfReconnectBattle bat)
    {
        long id = bat.player_id;
        if (m_leftPlayerIds.Contains(id))
        {
            m_leftPlayerIds.Remove(id);
        }
        Unit unit = GetUnitByID(id);
        // An unknown id returns here before m_leftBeforeFlyIds is updated.
        if (unit == null)
        {
            Debug.LogError("Unit " + id + " does not exit");
            return;
        }
        Debug.LogWarning(unit.Name + " reconnected");
        // Other players' aircraft are simply shown again. The local aircraft only resumes when it
        // has not started yet (NotStart, as the race set it up): it rebuilds a start notice from
        // the begin time, or requests a load if scene loading has finished.
        if (unit != Aircraft.Self)
        {
            Aircraft aircraft = unit.gameObject.GetComponent<Aircraft>();
            aircraft.State = BattleState.Fly;
            aircraft.Shadow.SetActive(true);
            aircraft.gameObject.SetActive(true);
        }
        else if (Aircraft.Self.State == BattleState.NotStart)
        {
            if (bat.battleBeginTime != 0)
            {
                // The rebuilt notice carries only the launch time and keeper id from the reconnect
                // data.
                NtfBattleStart st = new NtfBattleStart();
                st.launch_time = bat.battleBeginTime;
                st.keeper_id = bat.keeper_id;
                OnNtfBattleStart(st);
            }
            else if (SingletonTemplate<MySceneManager>.Instance.m_BattleProgress == 1f)
            {
                // Loading counts as finished only when m_BattleProgress is exactly 1.
                RequireLoad(Singleton<PlayerManager>.Instance.PlayerID, 1, SingletonTemplate<MySceneManager>.Instance.roundDistance);
            }
        }
        if (m_leftBeforeFlyIds.Contains(id))
        {
            m_leftBeforeFlyIds.Remove(id);
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void StartGame(long beginTime, long keeperId)
    {
        // rpc_ntf_battle_end compares this value with each notice's launch_time.
        m_gameBeginTime = beginTime;
        GameMain.PlayBackgroundMusic(SingletonTemplate<MySceneManager>.Instance.currentMapConfig.BGMid, true);
        GameMain.SetBackgroundMusicVolume(.5f);
        m_keeper.Init(StringManager.GetString("405"), keeperId);
        KeeperId = keeperId;
        // Every aircraft runs PreStart before the countdown coroutine begins.
        for (int i = 0; i < m_aircrafts.Count; i++)
        {
            m_aircrafts[i].PreStart();
        }
        StartCoroutine(StartCountDown(beginTime));
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    IEnumerator WaitToStart(long beginTime)
    {
        // Polls once per frame until the server clock reaches beginTime, then waits one more
        // frame.
        while (PlayerManager.Instance.ServerTime < beginTime)
        {
            yield return null;
        }
        yield return null;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Clear()
    {
        // StopAllCoroutines below also cancels any pending knockout timer or battle-over coroutine
        // on this object.
        isFirstPlayerFinished = false;
        m_aircraftControl = null;
        m_leftPlayerIds.Clear();
        m_aircraftsUnsorted.Clear();
        m_aircrafts.Clear();

        Aircraft.SetSelf(null);

        SingletonTemplate<PVEGameModeManager>.Inst().OnDisable();
        m_turrets.Clear();
        m_keeper = null;
        m_leftBeforeFlyIds.Clear();

        m_AIspeedFactor = 1f;
        m_AIleadTime = 0f;
        m_AIbehindTime = 0f;
        m_gameBeginTime = 0;
        Singleton<NpcManager>.Instance.Clear();
        Entity.DestroyAll();
        StopAllCoroutines();
        // The peer is closed only when the current scene type is not Battle.
        if (m_peer != null && SingletonTemplate<MySceneManager>.Instance.m_currentSceneType != SceneType.Battle)
        {
            m_peer.Close(true);
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RaceRank()
    {
        // After sorting, the rank is the 0-based list index, so three aircraft get ranks 0, 1 and
        // 2.
        m_aircrafts.Sort(AircraftComparisonOfRank);
        for (int i = 0; i < m_aircrafts.Count; i++)
        {
            int rank = i;
            m_aircrafts[i].Rank = rank;
        }
        // AI tuning runs only in PVE and only when more than one aircraft is racing.
        if (GameInfo.gameType == GameType.PVE && m_aircrafts.Count > 1)
        {
            TickAI();
        }
    }
    /// <summary>
    /// 排行
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ArenaRank()
    {
        // An empty list is left alone.
        if (m_aircrafts.Count <= 0) { return; }
        // When the first aircraft's state as an integer is 4 or more, the list keeps its order and
        // ranks.
        if ((int)m_aircrafts[0].State >= 4) { return; }

        // Aircraft in state Die or earlier sort ahead of the rest. Among them, the higher score
        // comes first and ties go to the earlier kickedTime. The rest are ordered by score alone, so
        // scores 120 and 90 put 120 first.
        m_aircrafts.Sort((a, b) =>
        {
            if (a.State <= BattleState.Die)
            {
                if (b.State <= BattleState.Die)
                {
                    // The subtraction gives a descending order: with a at 80 and b at 100 it
                    // returns 20, so b comes first.
                    int num = b.Score - a.Score;
                    if (num == 0) return a.kickedTime.CompareTo(b.kickedTime);
                    else return num;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                if (b.State <= BattleState.Die) return 1;
                return b.Score.CompareTo(a.Score);
            }
        });

        // Ranks are again 0-based list positions.
        for (int i = 0; i < m_aircrafts.Count; i++)
        {
            m_aircrafts[i].Rank = i;
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Unit GetUnitByID(long id)
    {
        // The keeper is checked before the aircraft, so it wins if an aircraft has the same id.
        // The aircraft list is then scanned in order, and null means no match.
        if (m_keeper != null && id == m_keeper.IdentID) { return m_keeper; }
        for (int i = 0; i < m_aircrafts.Count; i++)
        {
            if (m_aircrafts[i].IdentID == id) { return m_aircrafts[i]; }
        }
        return null;
    }
    /// <summary>
    /// 多吃反馈，完结。
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void rpc_ntf_pickitem(NtfPickItem ntf)
    {
        // Finds the aircraft by the sender id and passes the item id, refresh time and index on to
        // EatNet.
        long id = ntf.idfrom;
        Aircraft carft = GetUnitByID(id) as Aircraft;
        Debug.LogFormat("<color=cyan>{0}</color> on pickitem, item_id = {1}", carft.name, ntf.item_id);
        MySceneManager.PowerUpManager.EatNet(carft, ntf.item_id, ntf.refreshtime, ntf.index);
    }
}
