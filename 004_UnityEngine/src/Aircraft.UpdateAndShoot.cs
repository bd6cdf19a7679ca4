/*
 * Drives an aircraft's per-frame work: visual and sound effects, speed-ring and power-up triggers,
 * boost levels, status effects (sparks, burning, lightning) and shooting. Update always runs
 * base.Update and RsYuih9hcj, leaves early in preview mode, and runs energy management and the
 * local-control step only while the state is Fly. Shoot starts and stops coroutines whose handles
 * are kept in m_normalShootRoutine, m_leftShootRoutine and m_rightShootRoutine, so a later
 * off-call can stop them. OverLoad steps m_speedLevel, while the trigger code rate-limits pickups
 * through m_lastPowerUpTime. NextWingPlane and GetWingPlaneFactor share m_wingmen, and
 * NextWingPlane alternates through m_firstWingPlaneTurn.
 */
using System.Collections;
using System.Collections.Generic;
using Configs;
using Protocols;
using UnityEngine;
using UnityEngine.Serialization;
using System.Runtime.CompilerServices;
using UnityEngineExt;
using Random = UnityEngine.Random;
using Vector3 = UnityEngine.Vector3;

public partial class Aircraft : Unit
{
    /// <summary>
    /// Effects, trail, wave and engine pitch run in every state outside preview mode, but
    /// ManageEnergy and the calls after it run only in the Fly state.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void Update()
    {
        base.Update();
        RsYuih9hcj();
        if (GameInfo.PreviewMode)
        {
            return;
        }
        R5PuwLfon0(false);
        xfgu8u6Udb();
        EZQuN5PpUT();
        Ig8uuMXsIJ();
        PlayTrail();
        // PlayWave runs at most once per 0.1 s; at 60 fps frames are about 0.0167 s apart, so it
        // fires roughly every seventh frame.
        if (Time.time - m_lastWaveTime > 0.1f)
        {
            PlayWave();
            m_lastWaveTime = Time.time;
        }
        // Pitch is half the throttle: a throttle of 1 gives a pitch of 0.5.
        m_engineSound.pitch = m_throttle * .5f;
        if (State != BattleState.Fly)
        {
            return;
        }
        ManageEnergy();
        // Only aircraft that are neither network players nor NPCs take this step; assault mode
        // picks YocuAYewGh, every other sub-mode picks vlku63vxsy.
        if (!IsNetPlayer() && !IsNpc())
        {
            if (GameInfo.subMode == GameSubMode.AssaultMode)
            {
                YocuAYewGh();
            }
            else
            {
                vlku63vxsy();
            }
        }
        ihGupJCEqU();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void LateUpdate()
    {
        lJhuIf4p1k();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public int GetWingPlaneIndex(WingPlane wing)
    {
        // Returns the first position of the wing in m_wingmen, or -1 when it is not in the list.
        if (m_wingmen.Contains(wing))
        {
            return m_wingmen.IndexOf(wing);
        }
        return -1;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnTriggerEnter(Collider other)
    {
        // Triggers are ignored unless this aircraft is flying and is not a network player.
        if (State != BattleState.Fly)
        {
            return;
        }
        if (IsNetPlayer())
        {
            return;
        }

        if (other.gameObject.layer == GameLayers.SpeedUpLayer)
        {
            if (IsSelfPlayer())
            {
                PlaySound(GlobalVar.AudioId.SpeedUp, false);
                Singleton<EffectManager>.Instance.SetScreenEffect(ScreenEffectType.Enhance, new Color(.5f, .5f, 1f) * .1f, .3f);
            }
            // The buffer name joins the ring's name and the frame count, so entries in different
            // frames get different names; the percent constant is divided by 100 (30 becomes 0.3)
            // and the millisecond time by 1000.
            bufferManager.CreateSpeedUpBuffer(other.name + Time.frameCount, GlobalVar.Const.BoostOverloadPercent1 / 100f, GlobalVar.Const.SpeedRingTime / 1000f);
            return;
        }
        if (other.gameObject.layer == GameLayers.PowerUpLayer)
        {
            if (GameInfo.subMode == GameSubMode.Super)
            {
                return;
            }
            // Within 1 s of the last counted pickup, a second power-up is not eaten; its
            // FXHarvest, if any, is destroyed instead.
            if (Time.time - m_lastPowerUpTime < 1f)
            {
                var fxHarvest = other.GetComponent<FXHarvest>();
                if (fxHarvest != null)
                {
                    fxHarvest.Destory();
                }
                return;
            }
            // Power-ups whose name starts with this prefix do not restart the one-second cooldown,
            // so they never block the next pickup.
            if (!other.gameObject.name.StartsWith(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(42582)))
            {
                m_lastPowerUpTime = Time.time;
            }
            if (IsSelfPlayer())
            {
                GameMain.PlaySound(GlobalVar.AudioId.PowerUp, false);
            }
            MySceneManager.PowerUpManager.Eat(this, other.gameObject.name);
            return;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void IgnoreTrigger(Collider other)
    {

    }

    #region 获取

    [MethodImpl(MethodImplOptions.NoInlining)]
    public int GetDistanceRank()
    {
        // The gap to the aircraft at index 0 is scaled onto 0..7 and rounded up. With a factor of
        // 700 and a gap of 150: 150/700*7 = 1.5, ceiled to 2. A negative gap clamps to 0, and any
        // gap of at least the factor clamps to 7.
        float distanceDiff = BattleRoom.Instance.m_aircrafts[0].Distance - this.Distance;
        int index = (int)Mathf.Ceil(distanceDiff / GlobalVar.Const.PowerUpDisFactor * 7f);
        return Mathf.Clamp(index, 0, 7);
    }

    #endregion

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool OverLoad()
    {
        // Returns false with no energy; at Level2 or above it returns true and changes nothing.
        // Otherwise it raises the level by one and plays the matching boost sound and, in MOBA, a
        // screen tint.
        if (Energy <= 0)
        {
            return false;
        }
        if (m_speedLevel >= SpeedLevel.Level2)
        {
            return true;
        }


        LuminousAnimation(LuminousAnimationType.HightLight);
        m_speedLevel++;
        if (m_speedLevel == SpeedLevel.Level1)
        {
            if (IsSelfPlayer())
            {
                m_boostSoundId = GameMain.PlaySound(GlobalVar.AudioId.Boost1, false);
                if (GameInfo.gameType == GameType.MOBA)
                {
                    Singleton<EffectManager>.Instance.SetScreenEffect(ScreenEffectType.Enhance, new Color(.9411765f, .50980395f, .0f, 1f) * 0.2f, 0.5f);
                }
            }
        }
        if (m_speedLevel == SpeedLevel.Level2)
        {
            if (IsSelfPlayer())
            {
                // The Level1 boost sound fades out over 0.5 s before the Level2 sound starts.
                GameMain.StopSound(m_boostSoundId, 0.5f);
                m_boostSoundId = GameMain.PlaySound(GlobalVar.AudioId.Boost2, false);
                if (GameInfo.gameType == GameType.MOBA)
                {
                    Singleton<EffectManager>.Instance.SetScreenEffect(ScreenEffectType.Enhance, Color.cyan * 0.2f, 0.5f);
                }
            }
        }
        if (IsSelfPlayer() || IsAIPlayer())
        {
            // In PVP the raised level is passed to RequireTurbo and then stepped back, so
            // m_speedLevel is unchanged on return for self and AI players.
            if (GameInfo.gameType == GameType.PVP)
            {
                RequireTurbo((int)m_speedLevel);
                m_speedLevel--;
            }
        }
        // The guide event fires on every path that raised the level, but not on the early Level2
        // return.
        onActionEvent.Invoke(TaskID.GuideSpeedUP);
        return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PlayFireworks(string id)
    {
        // The own emoji also goes to the room, whose other clients replay it (BattleRoom.OnDoAction);
        // each shows it on the aircraft's title, as the battle news show the fireworks of wins and kills.
        if (IsSelfPlayer())
            NotifyMessage(new NtfDoAction { idfrom = IdentID, action_id = AISpinCommand.fireworks, parameter = id });
        // Expects a child named "Firework" holding a UI Image under the title transform.
        AirplaneTitle.PlayFirework(id, AirplaneTitle.transform.Find("Firework").GetComponent<UnityEngine.UI.Image>());
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void StartSparks(float duration = -1)
    {
        // A negative duration, the default, keeps sparks on until StopSparks.
        if (duration < 0)
        {
            m_sparksEndTime = float.PositiveInfinity;
        }
        else
        {
            m_sparksEndTime = Time.time + duration;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void StopSparks()
    {
        // An end time of 0 always lies in the past, so the sparks count as ended.
        m_sparksEndTime = 0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void StartBurning(Color tintColor)
    {
        m_burnObject.SetActive(true);
        AnimationParameter par = m_burnObject.GetComponent<AnimationParameter>();
        par.tintColor = tintColor;
        // Reading Renderer.material gives this renderer its own material instance, so the tint
        // does not change the shared material.
        Material mat = m_burnObject.GetComponent<MeshRenderer>().material;
        par.TuneMaterialTintColor(mat, AnimationParameter.ColorBlendMode.Override);
        par.TuneGameObjectActivation(m_burnObject);
        par.TuneTransformScale(m_burnObject.transform);
    }

    #region 落雷

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void StartLightning(float duration)
    {
        m_liveLightning.Play(duration);
    }

    #endregion

    /// <summary>
    /// Returns false when not flying or when imprisoned. Normal returns true for both on and off,
    /// and it does not start a second coroutine while one is stored. Left and Right start a new
    /// coroutine on every on-call, replace the stored handle, and then reach the final return
    /// false.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool Shoot(ShootType shootType, Unit customTarget = null, bool on = true, int AI = 1)
    {
        if (State != BattleState.Fly)
        {
            return false;
        }
        if (HasState(BufferState.Imprisoned))
        {
            return false;
        }
        switch (shootType)
        {
            case ShootType.Normal:
                if (!on)
                {
                    if (m_normalShootRoutine != null)
                    {
                        StopCoroutine(m_normalShootRoutine);
                        m_normalShootRoutine = null;
                    }
                    return true;
                }
                if (m_normalShootRoutine == null)
                {
                    m_normalShootRoutine = StartCoroutine(NormalShoot(customTarget));
                }
                return true;
            case ShootType.Left:
                if (!on)
                {
                    if (m_leftShootRoutine != null)
                    {
                        StopCoroutine(m_leftShootRoutine);
                        m_leftShootRoutine = null;
                    }
                }
                else
                {
                    m_leftShootRoutine = StartCoroutine(LeftShoot(customTarget, AI));
                }
                break;
            case ShootType.Right:
                if (!on)
                {
                    if (m_rightShootRoutine != null)
                    {
                        StopCoroutine(m_rightShootRoutine);
                        m_rightShootRoutine = null;
                    }
                }
                else
                {
                    m_rightShootRoutine = StartCoroutine(RightShoot(customTarget, AI));
                }
                break;
            default:
                // An unknown shoot type is logged as an error and returns false.
                UnityEngine.Debug.LogErrorFormat(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(42604), shootType);
                break;
        }
        return false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    IEnumerator LeftShoot(Unit customTarget, int AI)
    {
        // The Left slot runs FireLeftSkillRoutine with the same target and AI value.
        return FireLeftSkillRoutine(customTarget, AI);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    IEnumerator RightShoot(Unit customTarget, int AI)
    {
        // The Right slot runs FireRightSkillRoutine with the same target and AI value.
        return FireRightSkillRoutine(customTarget, AI);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    IEnumerator ShootAtTarget(Unit target)
    {
        // Wraps CartwheelCoroutine for the given target.
        return CartwheelCoroutine(target);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    WingPlane NextWingPlane()
    {
        // Wingmen are used only for this skill ID and only with exactly two of them; any other
        // case returns null.
        if (SelfSkillID != VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(42656))
        {
            return null;
        }
        if (m_wingmen == null)
        {
            return null;
        }
        if (m_wingmen.Count != 2)
        {
            return null;
        }

        // The wing whose turn it is comes first, and the turn flips whenever a wing is returned.
        // With the turn on wing 0 and wing 0 disabled but wing 1 enabled, wing 1 is returned and
        // the next call checks wing 1 first.
        int iCurrentIndex = m_firstWingPlaneTurn ? 0 : 1;
        int iOtherIndex = m_firstWingPlaneTurn ? 1 : 0;
        if (m_wingmen[iCurrentIndex].SkillEnable)
        {
            m_firstWingPlaneTurn = !m_firstWingPlaneTurn;
            return m_wingmen[iCurrentIndex];
        }
        if (m_wingmen[iOtherIndex].SkillEnable)
        {
            m_firstWingPlaneTurn = !m_firstWingPlaneTurn;
            return m_wingmen[iOtherIndex];
        }
        return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    float GetWingPlaneFactor()
    {
        int activeNumObj = 0;
        if (SelfSkillID != VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(42656))
        {
            return 1f;
        }
        if (m_wingmen == null)
        {
            return 1;
        }
        if (m_wingmen.Count != 2)
        {
            return 1;
        }
        // Returns 2 only when the skill and wing count match, the camera is backward, and exactly
        // one wing has its skill enabled; every other case returns 1.
        if (CameraControl.Instance.Backward)
        {
            activeNumObj = 0;
            foreach (var wingPlane in m_wingmen)
            {
                if (wingPlane.SkillEnable == false)
                {
                    continue;
                }
                activeNumObj++;
            }
            if (activeNumObj == 1)
            {
                return 2;
            }
        }
        return 1;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    IEnumerator NormalShoot(Unit customTarget)
    {
        // Normal shooting runs PerformSkillSlotCoroutine for the given target.
        return PerformSkillSlotCoroutine(customTarget);
    }
}
