/*
 * Ends a race for one aircraft and later brings it back into play. DoFinish moves it into Finish,
 * Knockout or NotFinish, plays win or lose music for the local player, clears buffers and
 * colliders, and picks how it keeps moving afterwards. SetResult applies a server BattleResult: it
 * calls DoFinish only if the aircraft has not yet ended, then overwrites time and stats. Formation
 * moves a finished aircraft into EndFormation, Respawn restores pose, collider and path after a
 * death, and OnDestroy releases materials, pools and shadow receivers.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;
using System;
using System.Runtime.CompilerServices;
using UnityEngineExt;
using Configs;

public partial class Aircraft : Unit
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DoFinish(bool ok, int rank)
    {
        // Any state at or past Finish counts as already ended, so a repeat call only logs and
        // returns.
        if (State >= BattleState.Finish)
        {
            Debug.LogFormat("{0} DoFinish, Ok:{1} State:{2}", name, ok, State);
            return;
        }

        if (IsSelfPlayer())
        {
            MySceneManager.PowerUpManager.GetSkillProbability();
            if (ok)
            {
                GameMain.PlayBackgroundMusic(GlobalVar.AudioId.Win, false);
            }
            else
            {
                GameMain.PlayBackgroundMusic(GlobalVar.AudioId.Lose, false);
            }
            OverloadFactor = 1;
        }

        if (ok)
        {
            // In knockout mode the rank passed in is ignored and the existing Rank is kept.
            if (GameInfo.subMode != Protocols.GameSubMode.KnockOutMode)
            {
                Rank = rank;
            }
            // Rank 0 is treated as the winner; s_winner is static, so it is shared by every
            // aircraft.
            if (Rank == 0)
            {
                s_winner = this;
            }
            State = BattleState.Finish;
            Debug.LogFormat("{0} finish", name);
        }
        else if (GameInfo.subMode == Protocols.GameSubMode.KnockOutMode)
        {
            State = BattleState.Knockout;
        }
        else
        {
            State = BattleState.NotFinish;
            Debug.LogFormat("{0} not finish", name);
        }

        if (GameInfo.gameType == GameType.PVP || GameInfo.gameType == GameType.PVE)
        {
            // Elapsed race time is measured from the battle start on server time; in PVP SetResult
            // later overwrites it with the total time from the result.
            m_totalTime = Singleton<PlayerManager>.Instance.ServerTime - Singleton<BattleRoom>.Instance.GameBeginTime;
        }

        foreach (var weapon in GetComponentsInChildren<FXBase>())
        {
            weapon.DisapearOnFinish();
        }

        // Every child collider is turned off here, but Respawn turns back on only the BoxCollider.
        bufferManager.RemoveAllBuffer();
        foreach (var col in GetComponentsInChildren<Collider>())
        {
            col.enabled = false;
        }

        // In challenge or knockout mode, and for any aircraft that did not finish, the aircraft
        // keeps following the race path. A finished aircraft in other modes swaps FollowPath for
        // FarAroundAppearController.
        if (GameInfo.subMode == Protocols.GameSubMode.Challenge || GameInfo.subMode == Protocols.GameSubMode.KnockOutMode)
        {
            FollowPath path = gameObject.GetComponent<FollowPath>();
            if (!path)
            {
                path = gameObject.AddComponent<FollowPath>();
                // SetDistance runs before Init so that the NextNode handed to Init matches the
                // aircraft's current Distance.
                m_racePath.SetDistance(Distance, false);
                path.Init(m_racePath.PathNodes, m_racePath.NextNode, null, false);
            }
            // Only the local aircraft that was knocked out is told to stay put after the battle.
            if (GameInfo.subMode == Protocols.GameSubMode.KnockOutMode && this == Self && !ok)
            {
                path.StayAfterBattle();
            }
        }
        else if (ok)
        {
            FollowPath path = gameObject.GetComponent<FollowPath>();
            if (path)
            {
                Destroy(path);
            }
            var fard = gameObject.AddComponent<FarAroundAppearController>();
            fard.SetPath(m_racePath);
        }
        else
        {
            var path = gameObject.GetComponent<FollowPath>();
            if (!path)
            {
                path = gameObject.AddComponent<FollowPath>();
                m_racePath.SetDistance(Distance, false);
                path.Init(m_racePath.PathNodes, m_racePath.NextNode, null, false);
            }
            if (this == Self)
            {
                path.StayAfterBattle();
            }
        }

        if (IsSelfPlayer())
        {
            EndlessTerrain.SetSpecialVisiblity(MapSpecialType.NPC_CROWD_FX, false);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Formation()
    {
        var fard = gameObject.GetComponent<FarAroundAppearController>();
        Destroy(fard);
        // The time scale is reset first, so the one-second wait in restore_allpath is one real
        // second.
        if (Time.timeScale != 1.0f)
        {
            UnityEngine.Time.timeScale = 1f;
        }
        // Only aircraft in Finish move on. The local player loops the path from node 1, and every
        // other aircraft is hidden.
        if (State == BattleState.Finish)
        {
            State = BattleState.EndFormation;
            if (IsSelfPlayer())
            {
                RacePath.SetLoopback(true);
                FollowPath path = gameObject.GetComponent<FollowPath>();
                if (!path)
                {
                    path = gameObject.AddComponent<FollowPath>();
                }
                path.Init(m_racePath.PathNodes, 1, null, false);
                StartCoroutine(restore_allpath());
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    IEnumerator restore_allpath()
    {
        yield return new WaitForSeconds(1.0f);
        gameObject.SetActive(true);
        XigZagg zigg = gameObject.GetComponent<XigZagg>();
        if (zigg != null)
        {
            Destroy(zigg);
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private Vector3 RandomDirection()
    {
        // Random.Range with int arguments excludes the upper bound. Each axis gets a random sign
        // from a 0/1 roll, where 1 means negative, so x and z are ±5..9 and y is ±3..7, for
        // example (7, -4, 9).
        return new Vector3(UnityEngine.Random.Range(5, 10) * (UnityEngine.Random.Range(0, 2) != 0 ? -1 : 1),
            UnityEngine.Random.Range(3, 8) * (UnityEngine.Random.Range(0, 2) != 0 ? -1 : 1),
            UnityEngine.Random.Range(5, 10) * (UnityEngine.Random.Range(0, 2) != 0 ? -1 : 1));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetResult(
        Protocols.BattleResult result)
    {
        // An aircraft that has already ended only stores the server rank in m_raceRank, and Rank
        // is left unchanged.
        if (State >= BattleState.Finish)
        {
            m_raceRank = result.rank;
        }
        else
        {
            // A total_time of 0 or less counts as not finished, so it ends in Knockout or
            // NotFinish depending on the mode.
            this.DoFinish(result.total_time > 0, result.rank);
        }

        // This is assigned after DoFinish so the server's total time replaces the one DoFinish
        // measured locally.
        m_totalTime = result.total_time;

        m_kills = result.kill;
        m_deaths = result.death;
        m_impacts = result.impact;
        m_escapes = result.escape;

        Debug.LogFormat("not finish kill:{0} / {1}, die:{2} / {3}, impact:{4} / {5}, escape: {6} / {7}", m_kills, result.kill, m_deaths, result.death, m_impacts, result.impact, m_escapes, result.escape);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnDestroy()
    {
        base.OnDestroy();

        #region 收尾子弹
        // Wingmen are destroyed even in preview mode, because this runs before the early return
        // below.
        if (m_wingmen != null && m_wingmen.Count != 0)
        {
            foreach (WingPlane wingPlane in m_wingmen)
            {
                if (wingPlane)
                    Destroy(wingPlane.gameObject);
            }
        }
        #endregion

        if (GameInfo.PreviewMode)
        {
            return;
        }

        m_uniqueMaterial = null;

        m_glowMaterials = null;

        m_shadowQuadMaterial = null;

        #region 受击光照

        m_liveLightning.material = null;

        #endregion

        if (m_luminousTween != null)
        {
            m_luminousTween.Kill();
        }

        #region 实例化池回收
        // The pool is cleaned up before the reference is dropped.
        m_fracturePool.CleanUp(true);
        m_fracturePool = null;
        #endregion

        //回收影子
        UnityEngineExt.ShadowManager.RemoveReceiver(gameObject);
        UnityEngineExt.ShadowManager.RemoveReceiver(m_shadowQuad);
        UnityEngineExt.IndirectLightManager.RemoveReceiver(gameObject);

        for (int i = 0; i < m_wingWeapons.Count; i++)
        {
            gLQuFFD716(m_wingWeapons[i]);
        }
    }


    /// <summary>
    /// This returns DoRelive's enumerator without running it, so the caller must start it as a
    /// coroutine.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public IEnumerator CheckRespawn()
    {
        // Waits ReliveTime, then respawns at the stored respawn pose.
        return DoRelive();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Respawn()
    {
        this.Respawn(m_respawnPosition, m_respawnDirection);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Respawn(Vector3 position, Vector3 direction)
    {
        // The pose is stored so that the parameterless Respawn and later relives reuse it.
        m_respawnPosition = position;
        m_respawnDirection = direction;
        var rot = Quaternion.LookRotation(direction, Vector3.up);
        transform.position = position;
        transform.rotation = rot;
        gameObject.Show(true);
        GetComponent<BoxCollider>().enabled = true;

        FollowPath path = GetComponent<FollowPath>();
        if (path)
        {
            path.SetPathStart(m_racePath.NextNode);
        }
        // Invincibility is granted only when respawning from death. The constant is in
        // milliseconds, so 3000 gives 3 seconds.
        if (State == BattleState.Die)
        {
            bufferManager.CreateStateBuffer(BufferState.Invincible, GlobalVar.Const.RespawnInvincibleTime / 1000f);
        }

        // Resetting this timestamp makes the wrong-way check count from the respawn moment.
        m_lastRightWayTime = Time.time;

        Reset();

        if (IsSelfPlayer() || IsAIPlayer())
        {
            RequireRelive(m_respawnPosition, m_respawnDirection);
        }

        // An ID of "0" means there is no skill. Otherwise CD is in milliseconds: with CD 5000 at
        // Time.time 12, the skill is ready at 17.
        if (m_selfSkill != null && m_selfSkill.ID != "0")
        {
            m_selfSkillReadyTime = Time.time + m_selfSkill.CD / 1000f;
        }
    }
}
