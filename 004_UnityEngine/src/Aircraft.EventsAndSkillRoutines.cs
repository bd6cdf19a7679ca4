/*
 * Holds the Aircraft event types, clamped stat properties, speed-level handling and the two
 * skill-firing coroutines. The overload and AI speed setters clamp to 0.6..2, then add a speed-up
 * buffer only when the stored value changes. Each fire routine takes one of two paths. For the
 * repeating skill id it fires, rolls a hit chance from the aim angle and the AI value, and waits a
 * scaled cooldown. It keeps looping while the aircraft flies and the slot stays on and verified.
 * Any other skill fires once, and only if the slot is on and verified.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Protocols;
using Configs;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Assertions;
using UnityEngine.Events;
using UnityEngineExt;


public partial class Aircraft : Unit
{
    /// <summary>
    /// UnityEvent with arguments is an abstract generic class, so each signature needs a concrete
    /// subclass before it can be instantiated.
    /// </summary>
    public class KilledEvent : UnityEvent<Aircraft, Unit, string, DeathType> { }
    public class StateChangedEvent : UnityEvent<Aircraft, BattleState, BattleState> { }
    public class TrackedEvent : UnityEvent<Aircraft, TrackState, float, FXBase> { }
    public class RankChangedEvent : UnityEvent { }
    public class GeneralEvent : UnityEvent<GeneralEventType> { }
    public class SkillChangedEvent : UnityEvent<string, SkillSlot, SkillAction> { }
    public class AttackedEvent : UnityEvent<string> { }
    public class ActionEvent : UnityEvent<TaskID> { }
    public class TrackAlarmEvent : UnityEvent<bool> {}

    #region Properties

    public float HP {
        // The clamp uses MaxHP as it is at assignment time. With MaxHP 100, setting 130 stores 100
        // and setting -5 stores 0.
        set { m_hp = Mathf.Clamp(value, 0, this.MaxHP); }
        get { return m_hp; }
    }

    public float Shield {
        // Only the lower bound is enforced, so a shield can exceed any maximum.
        set { m_shield = Mathf.Max(0, value); }
        get { return m_shield; }
    }

    public float MaxRollAngleOnTurn {
        get { return m_maxRollAngleOnTurn; }
    }

    /// <summary>
    /// 获取已装载技能的版本
    /// </summary>
    public int GetSkillLevel(string skillID) {
        // A skill with no recorded level reads as 0 rather than throwing.
        if (m_talentLevels.ContainsKey(skillID)) {
            return m_talentLevels[skillID];
        }
        else {
            return 0;
        }
    }

    /// <summary>
    /// 角速度
    /// </summary>
    public Vector2 AngularVelocityTrend {
        get { return m_angularVelocityTrend; }
        set { m_angularVelocityTrend = value; }
    }

    /// <summary>
    /// 被击中持续时间
    /// </summary>
    public float BeHitTime {
        get { return m_beHitTime; }
    }

    public float LeadPoint {
        get { return m_leadPoint; }
        set { m_leadPoint = Mathf.Clamp01(value); }
    }

    /// <summary>
    /// 过载因子
    /// </summary>
    public float OverloadFactor {
        get { return m_overloadFactor; }
        set {
            // The buffer amount is the factor minus 1, so 1.5 gives +0.5 and the floor 0.6 gives
            // -0.4. Setting the same clamped value again adds no buffer.
            var nextOverload = Mathf.Clamp(value, 0.6f, 2f);
            if (m_overloadFactor != nextOverload) {
                m_overloadFactor = nextOverload;
                this.bufferManager.CreateSpeedUpBuffer(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(45282), m_overloadFactor - 1, -1);
            }
        }
    }

    /// <summary>
    /// AI飞机的可调速度参数
    /// </summary>
    public float AIAutoSpeedFactor {
        set {
            // Same clamp and change check as OverloadFactor, but this setter passes its own buffer
            // key.
            var nextAiSpeed = Mathf.Clamp(value, 0.6f, 2f);
            if (m_aiAutoSpeedFactor != nextAiSpeed) {
                m_aiAutoSpeedFactor = nextAiSpeed;
                this.bufferManager.CreateSpeedUpBuffer(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(45314), m_aiAutoSpeedFactor - 1, -1);
            }
        }

        get { return m_aiAutoSpeedFactor; }
    }

    /// <summary>
    /// 设置加速等级
    /// </summary>
    public void SetSpeedUpLevel(int level) {
        // The screen tint shows only for the local aircraft and only when the level actually
        // changes, but the level below is stored in every case.
        if (this == Self
        && level != (int)m_speedLevel
        )
        {
            // Levels other than 1 and 2 set no effect. Level 1 is an orange tint and level 2 is
            // cyan, both with colour multiplied by 0.2.
            switch (level) {
                case 1:
                    Singleton<EffectManager>.Instance.SetScreenEffect(ScreenEffectType.Enhance, new Color(240f / 255f, 130f / 255f, 0f / 255f, 1f) * 0.2f, 0.3f);
                    break;
                case 2:
                    Singleton<EffectManager>.Instance.SetScreenEffect(ScreenEffectType.Enhance, Color.cyan * 0.2f, 0.3f);
                    break;
            }
        }

        m_speedLevel = (SpeedLevel)level;
    }

    public int GetSpeedUpLevel() {
        return (int)m_speedLevel;
    }
    #endregion

    #region Private Methods
    private void ApplyBaseValue() {
        // Resets the maximum acceleration to its base value.
        m_maxAcceleration = m_baseAcceleration;
    }

    #endregion
    #region Skill
    public IEnumerator FireLeftSkillRoutine(Unit customTarget, int AI) {
        // The do-while fires at least once, even if the loop condition is already false.
        if (m_leftSkillSlot.Id == VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(42730)) {
            var skillConfig = ConfigManager.GetSkillConfig(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(42730));
            do {
                var aimingTarget = customTarget;
                if (customTarget) {
                    // The integer overload excludes the upper bound, so the roll is 0..99.
                    var hitChance = UnityEngine.Random.Range(0, 100);
                    var targetDir = customTarget.transform.position - transform.position;
                    var camAngle = Vector3.Angle(targetDir, transform.forward);
                    int angleLimit = 0;
                    // Below 3 degrees the limit is AI*5, so AI 10 gives a 50% chance. Lerp clamps
                    // t, so at 5.5 degrees AI 10 gives 25 and at 8 degrees or more the chance is
                    // 0.
                    if (camAngle < 3) {
                        angleLimit = AI * 5;
                    } else {
                        angleLimit = (int) Mathf.Lerp(0, AI * 5, (8 - camAngle) / 5);
                    }

                    // A failed roll fires with a null target.
                    aimingTarget = hitChance < angleLimit ? customTarget : null;
                }
                OnSkill(m_leftSkillSlot.Id, aimingTarget, OMyuPmGEk8());
                m_leftSkillSlot.Use();
                // The cooldown is divided by 1000 to give seconds. For example, CD 200 with a
                // factor of 1 waits 0.2 s.
                yield return new WaitForSeconds(skillConfig.CD * aH3uHxWsbp() / 1000f);
            } while (State == BattleState.Fly && m_leftSkillSlot.On && m_leftSkillSlot.Verify(true));

            // Once the loop ends, the stored shoot coroutine is stopped and cleared, so a later
            // fire can start a fresh one.
            if (m_leftShootRoutine != null) {
                StopCoroutine(m_leftShootRoutine);
                m_leftShootRoutine = null;
            }
        }
        else if (m_leftSkillSlot.On && m_leftSkillSlot.Verify(false)) {
            // In the Migration sub-mode, one specific skill id also starts an extra coroutine with
            // the same target.
            if (GameInfo.subMode == GameSubMode.Migration && m_leftSkillSlot.Id == VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(44554)) {
                StartCoroutine(VN2uM8L82d(customTarget));
            }
            // The single-shot path passes null as the third argument, while the repeating path
            // passes OMyuPmGEk8().
            OnSkill(m_leftSkillSlot.Id, customTarget, null);
            m_leftSkillSlot.Use();
        }
    }

    public IEnumerator FireRightSkillRoutine(Unit customTarget, int AI)
    {
        if (m_rightSkillSlot.Id == VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(42730))
        {
            var skillConfig = ConfigManager.GetSkillConfig(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(42730));
            do
            {
                Unit target = customTarget;
                if (customTarget)
                {
                    var hitChance = UnityEngine.Random.Range(0, 100);
                    var targetDir = customTarget.transform.position - transform.position;
                    var camAngle = Vector3.Angle(targetDir, transform.forward);
                    int angleLimit = 0;
                    if (camAngle < 3)
                    {
                        // The right slot scales AI differently from the left. AI 100 gives
                        // 75-17.5=57.5, which the cast truncates to 57.
                        angleLimit = (int)(AI * 3 / 4f - 17.5f);
                    }
                    else
                    {
                        // The order here matches the left slot. Lerp gives the base value at 3
                        // degrees and 0 at 8 degrees or more, with t clamped to 0..1.
                        // For example, with AI=50 the base is 37.5-17.5=20, and at 5.5 degrees the
                        // limit is 10.
                        angleLimit = (int)Mathf.Lerp(0, AI * 3 / 4f - 17.5f, (8 - camAngle) / 5);
                    }

                    target = hitChance < angleLimit ? customTarget : null;
                }
                OnSkill(m_rightSkillSlot.Id, target, OMyuPmGEk8());
                m_rightSkillSlot.Use();
                yield return new WaitForSeconds(skillConfig.CD * aH3uHxWsbp() / 1000f);
            } while (State == BattleState.Fly && m_rightSkillSlot.On && m_rightSkillSlot.Verify(true));

            // Mirrors the left slot: the right shoot coroutine reference is stopped and cleared
            // after the loop.
            if (m_rightShootRoutine != null)
            {
                StopCoroutine(m_rightShootRoutine);
                m_rightShootRoutine = null;
            }
        }
        else if (m_rightSkillSlot.On && m_rightSkillSlot.Verify(false))
        {
            // Same Migration special case as the left slot, checked before the single shot is
            // fired.
            if (GameInfo.subMode == GameSubMode.Migration && m_rightSkillSlot.Id == VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(44554))
            {
                StartCoroutine(VN2uM8L82d(customTarget));
            }
            this.OnSkill(m_rightSkillSlot.Id, customTarget, null);
            m_rightSkillSlot.Use();
        }
    }
    #endregion
}
