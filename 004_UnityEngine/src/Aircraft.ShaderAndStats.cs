/*
 * Part of Aircraft that switches the aircraft's material between render modes, blends timed
 * emission highlights, sets engine audio on battle-state changes, and exposes race and combat
 * statistics. Every mode change goes through ApplyShaderFeature, which records
 * m_currentShaderFeature. ReplaceShaderTo only moves to an equal or higher mode, and
 * RestoreShaderFrom only returns to Normal from the mode currently applied, so the enum order
 * works as a priority. Highlights live in m_activeHighLights until they expire or are removed, and
 * UpdateHighLights sums them into the emission color. InitWeaponPoints caches transforms found
 * under this object.
 */
using System;
using System.Collections.Generic;
using Configs;
using UnityEngine;
using UnityEngineExt;

public partial class Aircraft : Unit
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetSelf(PlayerAircraft self)
    {
        // Static, so every Aircraft instance shares this one reference.
        s_self = self;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void Reset()
    {
        m_killer = null;
        m_throttle = 0;
        m_sparksEndTime = 0f;
        // Calls ApplyShaderFeature directly, skipping the priority check in ReplaceShaderTo.
        // ApplyShaderFeature does not null-check m_uniqueMaterial itself: ReplaceShaderTo and
        // RestoreShaderFrom check it first, but Reset does not.
        ApplyShaderFeature(CharacterShaderFeature.Normal);
        INluVcPVj0();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public Transform GetBulletSplashTransform()
    {
        // Picks uniformly among the direct children, because the integer Random.Range excludes its
        // upper bound. With no children, Range(0, 0) returns 0 and indexing the empty array
        // throws.
        Transform[] points = m_sparkPoints.GetChildren();
        int index = UnityEngine.Random.Range(0, points.Length);
        return points[index];
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void TuneEngineAudio(BattleState newState)
    {
        // States not listed here, and PreStart, leave the engine sound untouched.
        switch (newState)
        {
            case BattleState.NotFinish:
            case BattleState.Finish:
                // Only the self player's Doppler level is switched; other aircraft keep whatever
                // level they already have.
                if (IsSelfPlayer())
                    m_engineSound.dopplerLevel = 1;
                break;
            case BattleState.PreStart:
                break;
            case BattleState.Fly:
                // Entering Fly stamps m_lastRightWayTime with the current time and restarts the
                // engine sound for every aircraft. Doppler is turned off for the self player only.
                m_lastRightWayTime = Time.time;
                if (IsSelfPlayer())
                    m_engineSound.dopplerLevel = 0;
                m_engineSound.Play();
                break;
            case BattleState.Knockout:
                if (IsSelfPlayer())
                    m_engineSound.dopplerLevel = 1;
                break;
            case BattleState.EndFormation:
            case BattleState.Die:
                m_engineSound.Stop();
                break;
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool ReplaceShaderTo(CharacterShaderFeature feature)
    {
        if (m_uniqueMaterial == null)
        {
            Debug.LogError("/gr8/tjz2.Vk751Zfi?nEZh=ya.FAZT.cGA");
            return false;
        }
        // Acts as a priority rule. A request below the active mode is refused and returns false,
        // while a request equal to the active mode re-applies it and returns true.
        if (feature < m_currentShaderFeature)
            return false;

        ApplyShaderFeature(feature);

        return true;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool RestoreShaderFrom(CharacterShaderFeature feature)
    {
        if (m_uniqueMaterial == null)
            return false;
        // Only the mode that is currently applied can be undone. Restoring a mode that was already
        // overridden by a higher one returns false and leaves that higher mode in place.
        if (m_currentShaderFeature != feature)
            return false;

        ApplyShaderFeature(CharacterShaderFeature.Normal);

        return true;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ApplyShaderFeature(CharacterShaderFeature feature)
    {

        // Each case sets the whole state it needs (blend factors, depth write, keywords, tag,
        // queue), so switching does not depend on which mode was active before.
        switch (feature)
        {
            case CharacterShaderFeature.Normal:
                {
                    m_uniqueMaterial.DisableKeyword(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(44016));
                    m_uniqueMaterial.DisableKeyword(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(44050));
                    // 1 and 0 match the One and Zero values of Unity's BlendMode, so the colour is
                    // written opaque.
                    m_uniqueMaterial.SetInt("_Src", 1);
                    m_uniqueMaterial.SetInt("_Dst", 0);
                    m_uniqueMaterial.SetOverrideTag("ParticleType", "Opac");
                    m_uniqueMaterial.SetInt("_ZWrite", 1);
                    m_uniqueMaterial.DisableKeyword("windLowEnd");
                    // In Unity, a render queue of -1 means the shader's own queue is used.
                    m_uniqueMaterial.renderQueue = -1; //恢复渲染队列
                }
                break;
            case CharacterShaderFeature.Stealth:
                {
                    // 5 and 10 match SrcAlpha and OneMinusSrcAlpha in Unity's BlendMode. Together
                    // with depth write off and queue 3000 (Unity's Transparent queue), this draws
                    // the aircraft alpha-blended.
                    m_uniqueMaterial.SetInt("_Src", 5);
                    m_uniqueMaterial.SetInt("_Dst", 10);
                    m_uniqueMaterial.SetInt("_ZWrite", 0);
                    m_uniqueMaterial.EnableKeyword("windLowEnd");
                    m_uniqueMaterial.renderQueue = 3000;
                    m_uniqueMaterial.DisableKeyword(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(44016));
                    m_uniqueMaterial.DisableKeyword(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(44050));
                    m_uniqueMaterial.SetOverrideTag("ParticleType", "Trans");
                    m_uniqueMaterial.SetTexture("_RemapTex", m_remapTexture);
                }
                break;
            case CharacterShaderFeature.CrossTravel:
                {
                    m_uniqueMaterial.SetOverrideTag("ParticleType", "Opac");
                    m_uniqueMaterial.SetInt("_Src", 1);
                    m_uniqueMaterial.SetInt("_Dst", 0);
                    m_uniqueMaterial.SetInt("_ZWrite", 1);
                    m_uniqueMaterial.DisableKeyword("windLowEnd");
                    m_uniqueMaterial.DisableKeyword(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(44016));
                    m_uniqueMaterial.EnableKeyword(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(44050));
                    m_uniqueMaterial.renderQueue = -1;
                }
                break;
            default:
                Debug.LogError("wanmwoda.ul253Wls}rLEU.Wu4.immowo4" + feature.ToString());
                break;
        }
        // Runs after the default case too, so an unrecognised value is still recorded as current
        // after the error is logged.
        m_currentShaderFeature = feature;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public HighLightData AddHighLight(Func<float, Color> colorFunction, float duration)
    {
        // The returned object is the handle to pass to RemoveHighLight.
        HighLightData data = new HighLightData();

        data.startTime = Time.time;
        // A duration of 2 started at time 10 gives an end time of 12.
        data.endTime = data.startTime + duration;
        data.colorFunc = colorFunction;

        m_activeHighLights.Add(data);

        return data;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void RemoveHighLight(HighLightData data)
    {
        // Removes the first matching entry. If the highlight has already expired and been pruned,
        // nothing happens.
        m_activeHighLights.Remove(data);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void UpdateHighLights()
    {
        // Contributions are added on top of black. With no active highlights, the emission color
        // is set to black.
        Color color = Color.black;
        for (int i = 0; i < m_activeHighLights.Count; i++)
        {
            HighLightData data = m_activeHighLights[i];

            if (Time.time > data.endTime)
            {
                m_activeHighLights.RemoveAt(i);
                // Steps back after RemoveAt so the element that shifted into slot i is not
                // skipped.
                i--;
                continue;
            }

            // Each function receives progress from 0 to 1. With start 10 and end 12, at time 11 it
            // gets 0.5. Expiry uses a strict greater-than, so at exactly the end time the function
            // still runs with 1.
            color += data.colorFunc(Mathf.InverseLerp(data.startTime, data.endTime, Time.time));
        }

        // Expired highlights are pruned before this check, so the list stays trimmed even without
        // a material.
        if (!m_uniqueMaterial)
            return;

        m_uniqueMaterial.SetColor("_EmissionColor", color);
    }

    public Mesh Hull
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return m_hullMesh; }
    }

    public float Throttle
    { // 油门0-1
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return m_throttle; }
    }

    public float TotleTime
    { // 总耗时
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return m_totalTime / 1000.0f; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set { m_totalTime = value; }
    }

    public int LapCount
    { // 当前圈数额
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return m_lapCount; }
    }

    public int Rank
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return m_raceRank; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set
        {
            // onRankChanged fires only on a real change, so assigning the same rank again raises
            // no event.
            if (m_raceRank != value)
            {
                m_raceRank = value;
                onRankChanged.Invoke();
            }
        }
    }

    public Aircraft Killer
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return m_killer; }
    }

    public int Kills
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return m_kills; }
    }

    public int Deaths
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return m_deaths; }
    }

    public int Impact
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return m_impacts; }
    }

    public int Escape
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return m_escapes; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set { m_escapes = value; }
    }

    public UnityEngineExt.RacePathNew RacePath
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return m_racePath; }
    }

    public SkillSlot LeftSkillSlot
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return m_leftSkillSlot; }
    }

    public SkillSlot RightSkillSlot
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return m_rightSkillSlot; }
    }

    public string AircraftId
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return m_aircraftConfigId; }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool HaveSkill(string skillID)
    {
        // && binds tighter than ||. A slot skill counts only while that slot is On, but the self
        // skill counts whenever its ID matches.
        if (m_leftSkillSlot.Id == skillID && m_leftSkillSlot.On ||
            m_rightSkillSlot.Id == skillID && m_rightSkillSlot.On ||
            m_selfSkill != null && m_selfSkill.ID == skillID)
            return true;
        return false;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override bool IsValid()
    {
        // Same test as IsFlying: the aircraft is valid only while in the Fly state.
        return State == BattleState.Fly;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool IsFlying()
    {
        return State == BattleState.Fly;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool IsDead()
    {
        // A disconnected aircraft is treated as dead.
        return State == BattleState.Die || State == BattleState.Disconnected;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool IsFinished()
    {
        // Depends on the order of BattleState: Escape and every value declared after it count as
        // finished.
        return State >= BattleState.Escape;
    }

    public string SelfSkillID
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return m_selfSkill == null ? null : m_selfSkill.ID; }
    }

    public Entity Target
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return m_targetEntity; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set { m_targetEntity = value; }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void InitWeaponPoints()
    {
        m_weaponPointRoot = transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(44260));

        // All six lookups go through m_weaponPointRoot, so if that child is missing, these Find
        // calls throw.
        m_leftWeaponPoint = m_weaponPointRoot.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(44288));
        m_rightWeaponPoint = m_weaponPointRoot.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(44300));
        m_frontWeaponPoint = m_weaponPointRoot.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(44314));
        m_tailWeaponPoint = m_weaponPointRoot.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(44328));
        m_gun1Point = m_weaponPointRoot.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(44340));
        m_gun2Point = m_weaponPointRoot.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(44352));

        // m_gunCount becomes 2 only when both gun points exist. Otherwise it keeps whatever value
        // it already had.
        if (m_gun1Point && m_gun2Point)
            m_gunCount = 2;

        // Deactivates the root once its child transforms are cached, which also deactivates every
        // weapon point under it.
        m_weaponPointRoot.gameObject.SetActive(false);

        m_gunAttackRange = ConfigManager.GetSkillConfig(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(42730)).AttackRange;

        m_leftCounterWing = transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(44364));
        m_rightCounterWing = transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(44406));

        // If either wing is missing, the method returns here, leaving both rest positions and
        // RevengePoint unchanged.
        if (m_leftCounterWing == null || m_rightCounterWing == null)
            return;

        m_leftCounterWingRest = m_leftCounterWing.localPosition;
        m_rightCounterWingRest = m_rightCounterWing.localPosition;
        // The midpoint of the two local rest positions: wings at (-2, 0, 1) and (2, 0, 1) give (0,
        // 0, 1).
        RevengePoint = Vector3.Lerp(m_leftCounterWingRest, m_rightCounterWingRest, 0.5f);
    }
}
