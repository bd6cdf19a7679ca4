/*
 * Runs an aircraft through a race battle: the opening move, the start of flight, death,
 * safe-position tracking, progress along the race path and the finish. KillBy moves State from Fly
 * to Die, credits the killer, clears effects and buffers, and starts the respawn check. StartFly
 * moves State to Fly, removes the start controllers and sets the respawn and safe poses that Drift
 * and UpdateProgress then keep updating. UpdateProgress reads m_racePath on each call, warns after
 * two seconds of going the wrong way, respawns after three, and calls Finish when the path reports
 * completion. LuminousAnimation drives a float on m_uniqueMaterial, and UpdateEnginColor maps
 * super-armor buffer changes onto it.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;
using Protocols;

using UnityEngineExt;

using Object = System.Object;
using Random = UnityEngine.Random;

public partial class Aircraft : Unit
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void KillBy(Unit killer, string skillID, DeathType deathType = DeathType.Normal_Death)
    {
        // Only a flying aircraft can die; a kill on an aircraft that is already dead or not yet
        // flying only logs a warning, so kills and deaths are not counted twice.
        if (State != BattleState.Fly)
        {
            Debug.LogWarningFormat(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(42802), name,
                killer != null ? killer.name : VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(42892));
            return;
        }

        // State is set before onKilled runs, so listeners already see the aircraft as dead.
        State = BattleState.Die;

        // m_killer stays null when the killer is not an Aircraft, which skips all the killer
        // bookkeeping below.
        m_killer = killer != null ? killer as Aircraft : null;

        onKilled.Invoke(this, killer, skillID, deathType);

        m_deaths++;

        // 处理杀人方的信息
        if (m_killer != null)
        {
            m_killer.m_kills++;
            m_killer.kickedTime = Time.time;

            // A kill with no skill ID also counts as an impact for the killer.
            if (string.IsNullOrEmpty(skillID))
            {
                m_killer.m_impacts++;
            }

            if (killer.IsSelfPlayer())
            {
                GameMain.PlaySound(GlobalVar.AudioId.Killing);
            }

            // In PVE a kill charges the killer's energy, except for kills made with one specific
            // skill ID.
            if (GameInfo.gameType == GameType.PVE && skillID != VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(42904))
            {
                m_killer.Energy += (int)GlobalVar.Const.KillingEnergyCharge;
            }

            if (GlobalData.instance.firstBlood)
            {
                GlobalData.instance.firstBlood = false;
            }
        }

        m_targetEntity = null;

        // The victim loses a fixed amount of energy on each death.
        Energy -= GlobalVar.Const.DeadEnergyLose;

        m_smokeTrail.Stop();

        StopSparks();
       
        m_liveLightning.Stop();

        GetComponent<BoxCollider>().enabled = false;

        Singleton<EffectManager>.Instance.ExplosionAt(transform, (this as AircraftControl).Velocity, m_fracturePool, true);

        // 播放被击落的音乐
        PlaySound(GlobalVar.AudioId.Dead);

        // The burn object is taken out of the hierarchy while the aircraft is hidden and is then
        // reattached, so that Hide is called without it as a child.
        m_burnObject.transform.parent = null;
        UnityEngineExt.GameObjectExtensions.Hide(gameObject);
        UnityEngineExt.GameObjectExtensions.Show(m_titleObj, true);
        m_burnObject.transform.parent = transform;

        ResetSpeedLevel();

        FXBase[] fxList = GetComponentsInChildren<FXBase>();
        for (int i = 0; i < fxList.Length; i++)
        {
            fxList[i].DestroyFx(true);
        }

        bufferManager.RemoveAllBuffer();

        if (!IsNetPlayer() || !IsNpc())
        {
            StartCoroutine(CheckRespawn());
        }

        // The normal shooting coroutine is stopped and cleared so it does not keep running after
        // death.
        if (m_normalShootRoutine != null)
        {
            StopCoroutine(m_normalShootRoutine);
            m_normalShootRoutine = null;
        }

        // If the aircraft's own skill has one specific ID, that skill is triggered once more on
        // death with null arguments.
        if (m_selfSkill != null && m_selfSkill.ID == VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(42938))
        {
            OnSkill(m_selfSkill.ID, null, null);
        }
    }

    /// <summary>
    /// Only the local player's super-armor changes affect the glow: adding super armor highlights
    /// it and removing it stops it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateEnginColor(BufferState state, bool isAdd)
    {
        if (!IsSelfPlayer())
        {
            return;
        }

        if (state != BufferState.SuperArmor)
        {
            return;
        }

        if (isAdd == false)
        {
            LuminousAnimation(LuminousAnimationType.Stop);
        }
        else
        {
            LuminousAnimation(LuminousAnimationType.HightLight);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void LuminousAnimation(LuminousAnimationType animType)
    {  
        // Nothing happens unless this is the local player or a recording is running.
        if (!IsSelfPlayer() && !GameInfo.Recoding)
        {
            return;
        }

        float value = 0f;
        float length = 0.5f;

        // The requested type can be overridden: super armor or a positive speed level forces
        // HightLight, otherwise full energy forces Always. For example, a Stop request at max
        // energy with no armor gives the looping glow.
        if (HasState(BufferState.SuperArmor) || m_speedLevel > 0)
        {
            animType = LuminousAnimationType.HightLight;
        }
        else if (Energy == MaxEnergy)
        {
            animType = LuminousAnimationType.Always;
        }

        // Any stored tween is killed first, so two tweens do not write the same material value.
        if (m_luminousTween != null)
        {
            m_luminousTween.Kill();
        }

        switch (animType)
        {
            case LuminousAnimationType.Ones:
                {
                    // Ones tweens value from 0 to 2 over 0.5 s and back once (two yoyo loops,
                    // about one second), writing it to the material on each update.
                    DOTween.To(() => value, res => value = res, 2f, length).SetLoops(2, LoopType.Yoyo).OnUpdate(() =>
                    {
                        m_uniqueMaterial.SetFloat(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(42978), value);
                    });
                    break;
                }
            case LuminousAnimationType.Always:
                {
                    // Always loops without end and is kept in m_luminousTween so a later call can
                    // kill it.
                    m_luminousTween = DOTween.To(() => value, res => value = res, 2f, length).SetLoops(-1, LoopType.Yoyo).OnUpdate(() =>
                    {
                        m_uniqueMaterial.SetFloat(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(42978), value);
                    });
                    break;
                }
            case LuminousAnimationType.Stop:
                {
                    m_uniqueMaterial.SetFloat(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(42978), 0f);
                    break;
                }
            case LuminousAnimationType.HightLight:
                {
                    m_uniqueMaterial.SetFloat(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(42978), 2f);
                    break;
                }            
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PreStart()
    {
        // 开场动画
        if (State != BattleState.Disconnected)
        {
            // A disconnected aircraft keeps its Disconnected state instead of being reset.
            State = BattleState.PreStart;
        }

        // Outside totem mode the aircraft lerps to its spawn position and direction; in totem mode
        // a start controller uses the spawn distance. StartFly later destroys whichever one was
        // added.
        if (GameInfo.subMode != GameSubMode.TotemMode)
        {
            var ctl = gameObject.AddComponent<Rot_Pos_Lerp>();
            ctl.Init(m_spawnPosition, m_spawnDirection);
        }
        else
        {
            var ctl = gameObject.AddComponent<AicraftStartController>();
            ctl.Init(m_spawnDistance);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void StartFly()
    {
        // 无人机开始比赛飞行
        OuduD9vZF6();

        if (State != BattleState.Disconnected)
        {
            State = BattleState.Fly;
        }

        var pathCtl = gameObject.GetComponent<Rot_Pos_Lerp>();
        Destroy(pathCtl);

        var startCtl = gameObject.GetComponent<AicraftStartController>();
        Destroy(startCtl);

        if (IsSelfPlayer())
        {
            CameraControl.Instance.Follow(transform);
        }

        FollowPath pathFollow = gameObject.GetComponent<FollowPath>();

        if (pathFollow != null)
        {
            pathFollow.enabled = true;
        }

        // The respawn and safe poses both start at the launch pose, so an early respawn returns
        // the aircraft here.
        m_respawnPosition = m_lastSafePosition = transform.position;
        m_respawnDirection = m_lastSafeDirection = transform.forward;

        m_lastRightWayTime = Time.time;

        if (m_selfSkill != null)
        {
            // CD is in milliseconds; for example, 5000 makes the skill ready five seconds after
            // the start.
            m_selfSkillReadyTime = Time.time + m_selfSkill.CD / 1000f;
        }

        Transform head = transform.Find("head");
        if (head)
        {
            Destroy(head.gameObject);
        }
        else
        {
            Debug.LogWarningFormat("Car {0} do not have path when start fly.", Name);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Drift()
    {
        // Samples at most once per second.
        if (Time.time > m_lastDriftTime + 1)
        {
            m_lastDriftTime = Time.time;

            // If nothing solid or out of bounds lies within three times BasicMaxSpeed ahead, the
            // spot counts as safe. The previous safe pose becomes the respawn pose, and the
            // current pose, with its direction flattened to horizontal, becomes the new safe pose,
            // so the respawn pose lags one sample behind.
            var hit = Physics.Raycast(transform.position, transform.forward, BasicMaxSpeed * 3, GameLayers.SolidMask | GameLayers.BoundMask);
            if (!hit)
            {
                m_respawnPosition = m_lastSafePosition;
                m_respawnDirection = m_lastSafeDirection;
                m_lastSafePosition = transform.position;
                m_lastSafeDirection = Vector3.ProjectOnPlane(transform.forward, Vector3.up).normalized;
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Finish(bool ok)
    {
        // Finishing only has an effect in PVE.
        if (GameInfo.gameType != GameType.PVE)
        {
            return;
        }

        // s_finishOrder is post-incremented: the first finisher gets the current value and the
        // next one gets that value plus one.
        DoFinish(ok, s_finishOrder++);

        Singleton<BattleRoom>.Instance.PVEFinish(this, ok);

        if (IsSelfPlayer())
        {
            Debug.Log("AIcraft:  Distance = " + Distance + "  " + " death = " + Deaths + " kills = " + Kills
                     + " impactNum = " + Impact + " EscapeStep = " + Escape + " RankNum = " + Rank + " useTolTime = " + TotleTime);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateProgress()
    {
        var result = m_racePath.Progress();

        if (result.correctDirection == true)
        {
            m_lastRightWayTime = Time.time;
            m_wrongWayWarned = false;
        }

        // More than 2 seconds without the right direction raises a single WrongDirection event,
        // which is re-armed once the right direction is seen again; more than 3 seconds triggers a
        // respawn.
        if (Time.time - m_lastRightWayTime > 2 && m_wrongWayWarned == false)
        {
            onGeneralEvent.Invoke(GeneralEventType.WrongDirection);
            m_wrongWayWarned = true;
        }

        if (Time.time - m_lastRightWayTime > 3)
        {
            this.Respawn();
        }

        Distance = m_racePath.Distance;

        // 处理在起点和终点判定是否进入下一圈的
        if (result.finished && !IsNpc())
        {
            // In strafe mode the finish counts as a success only with at least one star.
            if (GameInfo.StrafeMode)
            {
                Finish(SingletonTemplate<PVEGameModeManager>.Instance.GetStars() > 0);
            }
            else
            {
                Finish(true);
            }
            // Returning here skips the respawn-pose update and lap counting on the finishing call.
            return;
        }

        // Otherwise the respawn pose follows the point projected onto the race path.
        m_respawnPosition = result.projectedPosition;
        m_respawnDirection = result.projectedDirection;

        // On a new lap the lap count goes up and any FollowPath controller restarts from the
        // path's next node.
        if (result.newLap)
        {
            m_lapCount++;
            FollowPath controll = GetComponent<FollowPath>();
            if (controll)
            {
                controll.SetPathStart(m_racePath.NextNode);
            }
        }
    }
}
