/*
 * Picks weapon spawn transforms, fires player-triggered skills and resolves incoming skill hits
 * for an aircraft. GetWeaponPoint turns a skill's SpawnPoint into a transform. When use is set it
 * spends a matching wing weapon through RemoveWingWeapon, and it advances the shared gun and wing
 * counters m_gunShotCount and m_onLeftWing. OnSkill gathers targets according to the skill id and
 * hands them to sfxManager. HitBy filters and applies a hit: events, energy, buffs through
 * AttachBufferFilterResult, damage, then a cooldown-gated call to YeQuv0aibv. OnWingPlaneHitBy
 * passes wing plane hits straight to JNpu0WpCcm.
 */
using Protocols;
using System.Collections.Generic;
using UnityEngine;


public partial class Aircraft : Unit
{
    #region 被动技能
    /// <summary>
    /// With use set, the first wing weapon bound to this skill decides the side and is removed, so
    /// each use spends one wing weapon.
    /// </summary>
    public override Transform GetWeaponPoint(SkillConfig skillConfig, bool use = false)
    {
        // flag keeps the configured spawn point unless use is set and a wing weapon matches the
        // skill ID, in which case that weapon's side replaces it.
        WeaponPoint flag = (WeaponPoint)skillConfig.SpawnPoint;
        Transform weaponPoint = null;

        if (use)
        {
            // The break right after RemoveWingWeapon keeps the loop from going on over the list
            // that the removal has just shifted.
            for (int i = 0; i < m_wingWeapons.Count; i++)
            {
                if (m_wingWeapons[i].skillId == skillConfig.ID)
                {
                    flag = m_wingWeapons[i].isLeft ? WeaponPoint.Left : WeaponPoint.Right;
                    RemoveWingWeapon(m_wingWeapons[i]);
                    break;
                }
            }
        }

        switch (flag)
        {
            case WeaponPoint.Center:
                weaponPoint = transform;
                break;
            case WeaponPoint.Gun1:
                weaponPoint = m_gun1Point;
                break;
            case WeaponPoint.Front:
                weaponPoint = m_frontWeaponPoint;
                break;
            case WeaponPoint.Gun:
                // The counter goes up before the modulo, so the first gun shot uses a count of 1.
                ++m_gunShotCount;
                // Alternates between the two guns by shot count. With m_gunCount = 2, odd shots
                // use m_gun2Point and even shots use m_gun1Point. A m_gunCount of zero would throw
                // on the modulo.
                weaponPoint = (m_gunShotCount % m_gunCount == 0) ? m_gun1Point : m_gun2Point;
                break;
            case WeaponPoint.Tail:
                weaponPoint = m_tailWeaponPoint;
                break;
            case WeaponPoint.Gun2:
                weaponPoint = m_gun2Point;
                break;
            case WeaponPoint.Wings:
                // Strafe mode alternates sides on each call. Otherwise it fires from the left
                // unless any wing weapon has isLeft set, then from the right. The flag is reset
                // every time here.
                if (GameInfo.StrafeMode)
                {
                    weaponPoint = m_onLeftWing ? m_leftWeaponPoint : m_rightWeaponPoint;
                    m_onLeftWing = !m_onLeftWing;
                }
                else
                {
                    weaponPoint = m_leftWeaponPoint;
                    m_onLeftWing = true;
                    foreach (var wing in m_wingWeapons)
                    {
                        if (wing.isLeft)
                        {
                            weaponPoint = m_rightWeaponPoint;
                            m_onLeftWing = false;
                        }
                    }
                }
                break;
            case WeaponPoint.Right:
                weaponPoint = m_rightWeaponPoint;
                break;
            case WeaponPoint.Left:
                weaponPoint = m_leftWeaponPoint;
                break;
            default:
                // An unknown spawn point is logged and falls back to the aircraft's own transform.
                Debug.LogErrorFormat(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(44450), flag);
                weaponPoint = transform;
                break;
        }

        return weaponPoint;
    }


    /// <summary>
    /// Called here only from GetWeaponPoint, once per use of a wing-bound skill.
    /// </summary>
    private void RemoveWingWeapon(WingWeapon weapon)
    {
        m_wingWeapons.Remove(weapon);
        // The wing weapon is taken off the list before its object is destroyed. The shadow and
        // light receivers are then unregistered for that object.
        if (weapon.model)
        {
            Destroy(weapon.model);
            UnityEngineExt.ShadowManager.RemoveReceiver(weapon.model);
            UnityEngineExt.IndirectLightManager.RemoveReceiver(weapon.model);
        }
    }
    #endregion

    #region 技能
    public bool OnSkill(string skillId, Entity customTarget = null, WingPlane wingplane = null)
    {
        // Guidance mode resumes the game first, even when the call then returns false below.
        if (GameInfo.subMode == GameSubMode.GuidanceMode)
        {
            GameMain.OnResumeGame();
        }

        // Net-type planes return false before any target is gathered or any event is raised.
        if (GetPlayerType() == PlaneType.net)
        {
            return false;
        }

        // targets can stay empty, and PlayLocalSkill still receives the list.
        List<Entity> targets = new List<Entity>();
        // A customTarget overrides every skill id branch. An invalid one leaves targets empty and
        // no search by id runs.
        if (customTarget)
        {
            if (customTarget.IsValid())
            {
                targets.Add(customTarget);
            }
        }
        else if (skillId == VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(44520))
        {
            List<Aircraft> aircrafts = Singleton<BattleRoom>.Instance.m_aircrafts;
            // An empty aircraft list adds no target in any mode.
            for (int i = 0; i < aircrafts.Count; i++)
            {
                // In arena mode the nearest-foe search runs once and the outer loop then stops,
                // so the closest foe is added at most once. Other modes take
                // the first live enemy in list order. Squared distance is enough for comparing.
                if (GameInfo.subMode == GameSubMode.ArenaMode)
                {
                    float minDis = float.PositiveInfinity;
                    Aircraft closestOne = null;
                    foreach (var item in aircrafts)
                    {
                        if (!item.IsDead() && !item.IsFinished() && item.TeamID != TeamID)
                        {
                            Vector3 dir = item.transform.position - transform.position;
                            float sqrMag = dir.sqrMagnitude;
                            if (sqrMag < minDis)
                            {
                                closestOne = item;
                                minDis = sqrMag;
                            }
                        }
                    }

                    if (closestOne)
                    {
                        targets.Add(closestOne);
                    }
                    break;
                }
                else
                {
                    Aircraft aircraft = aircrafts[i];
                    if (!aircraft.IsDead() && !aircraft.IsFinished() && aircraft.TeamID != TeamID)
                    {
                        targets.Add(aircraft);
                        break;
                    }
                }
            }
        }
        else if (skillId == VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(42730))
        {
            if (IsSelfPlayer())
            {
                float distance;
                // Only the local player gathers a target here, using AimAt over m_gunAttackRange.
                Entity aimTarget = (this as PlayerAircraft).AimAt(m_gunAttackRange, out distance, true, 0.5f);
                if (aimTarget)
                {
                    targets.Add(aimTarget);
                }
            }
        }
        else if (skillId == VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(44554)
            || skillId == VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(44582)
            || skillId == VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(44610))
        {
            // These skills use whatever m_targetEntity holds at the moment of the call.
            if (m_targetEntity)
            {
                targets.Add(m_targetEntity);
            }
        }
        else if (skillId == VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(42702))
        {
            // This branch adds the armor pack value to HP, raises onAttackedEvent and returns
            // early. It plays no effect and does not invoke onSkillChanged.
            HP += GlobalVar.Const.ArmorPackValue;
            onAttackedEvent.Invoke(skillId);
            return true;
        }

        // The effect is played before onSkillChanged reports the use with a default SkillSlot.
        sfxManager.PlayLocalSkill(skillId, targets, wingplane);
        onSkillChanged.Invoke(skillId, default(SkillSlot), SkillAction.Use);
        return true;
    }
    #endregion

    #region 受包伤害
    public override bool HitBy(FXBase skill, Protocols.EResultMask resultType)
    {
        // Dead or finished aircraft ignore hits. Invincibility blocks everyone's hits except the
        // aircraft's own.
        if (IsDead() || IsFinished())
        {
            return false;
        }

        if (HasState(BufferState.Invincible) && skill.owner != this)
        {
            return false;
        }

        // Only the local player's camera shakes, and only for skills whose HitCamMotion is above
        // zero.
        if (IsSelfPlayer() && skill.skillConfig.HitCamMotion > 0)
        {
            CameraControl.Instance.Shake(0.015f);
        }

        bool shieldAbsorbs = false;
        // shieldAbsorbs is true when the shield absorbs the hit: a shield is up and either the skill
        // deals no damage or the shield exceeds the damage. E.g. Shield 50 vs Damage 30 parries;
        // Shield 30 vs Damage 30 does not. A true value raises Parry instead of the attacked
        // event.
        if (Shield > 0 && ((int)skill.skillConfig.Damage <= 0 || Shield > (int)skill.skillConfig.Damage))
        {
            shieldAbsorbs = true;
        }

        // When gameType is not PVE, the hit is handed off here and none of the shield, energy, buff,
        // damage or counter-skill steps below run.
        if (GameInfo.gameType != GameType.PVE)
        {
            // One skill id goes straight to OnDamage. Every other id goes to JNpu0WpCcm with a
            // wing index of -1.
            if (skill.skillId == VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(44706))
            {
                OnDamage((int)skill.skillConfig.Damage, skill.owner, skill.skillId);
            }
            else
            {
                JNpu0WpCcm(skill.owner, skill.skillId, skill.skillIndex, resultType, -1);
            }
            return true;
        }

        // Unity's overloaded bool check skips the events when this object has been destroyed.
        if (this)
        {
            if (shieldAbsorbs)
            {
                onGeneralEvent.Invoke(GeneralEventType.Parry);
            }
            else
            {
                onAttackedEvent.Invoke(skill.skillId);
            }
        }

        // Energy moves only when the skill charges energy and the result has the MP-charge bit.
        // The owner gains EnergyCharge if it is an Aircraft, and this aircraft loses
        // TargetEnergyLose only when it has no shield.
        if (skill.skillConfig.EnergyCharge > 0 && ((int)resultType & (int)EResultMask.EMASK_MP_CHARGE) > 0)
        {
            Aircraft air2 = skill.owner as Aircraft;
            if (air2)
            {
                air2.Energy += skill.skillConfig.EnergyCharge;
            }
            if (Shield <= 0)
            {
                Energy -= skill.skillConfig.TargetEnergyLose;
            }
        }

        // Buffs attach for friendly skills, for unshielded targets without AntiMagic, or for any
        // skill with damage. E.g. an enemy zero-damage skill against Shield 10 attaches none.
        if (skill.owner.TeamID == TeamID || (Shield == 0f && !HasState(BufferState.AntiMagic)) || skill.skillConfig.Damage != 0)
        {
            for (int i = 0; i < skill.buffConfigs.Count; ++i)
            {
                AttachBufferFilterResult(skill, i, resultType);
            }
        }

        // Damage applies only when the result carries the damage bit. An enemy skill with zero
        // damage is instead cancelled with CancelByShield, whatever the shield value.
        if (skill.skillConfig.Damage != 0)
        {
            if (((int)resultType & (int)EResultMask.EMASK_DAMAGE) > 0)
            {
                OnDamage((int)skill.skillConfig.Damage, skill.owner, skill.skillId);
            }
        }
        else if (skill.owner.TeamID != TeamID)
        {
            skill.CancelByShield();
        }

        // The rest runs only when m_selfSkill is set and its ID equals one specific id. Otherwise
        // the hit ends here.
        if (m_selfSkill == null || m_selfSkill.ID != VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(44636))
        {
            return true;
        }

        // A hit from the self aircraft on itself never triggers the response below.
        if (skill.owner == Self && this == Self)
        {
            return true;
        }

        // The response needs HP left, no Imprisoned or UnControllable state, a skill id outside
        // the excluded ones and an elapsed cooldown.
        if (HP > 0
            && !skill.skillId.StartsWith(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(44636))
            && !HasState(BufferState.Imprisoned)
            && !HasState(BufferState.UnControllable)
            && skill.skillId != VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(44682)
            && skill.skillId != VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(42938)
            && UnityEngine.Time.time >= m_selfSkillReadyTime)
        {
            YeQuv0aibv(skill.owner);
            // CD is in milliseconds, so a CD of 3000 makes the next response possible 3 seconds
            // after this one.
            m_selfSkillReadyTime = UnityEngine.Time.time + m_selfSkill.CD / 1000f;
        }

        return true;
    }

    public void OnWingPlaneHitBy(FXBase fx, WingPlane wing)
    {
        // Wing plane hits always pass the damage mask and the wing's index from GetWingPlaneIndex.
        JNpu0WpCcm(fx.owner, fx.skillId, fx.skillIndex, Protocols.EResultMask.EMASK_DAMAGE, GetWingPlaneIndex(wing));
    }

    /// <summary>
    /// Handles one buff config by index. A self-target buff is created in the owner's bufferManager
    /// and an enemy-target buff in this aircraft's, each only when the result has the matching buff
    /// bit.
    /// </summary>
    private void AttachBufferFilterResult(FXBase skill, int index, Protocols.EResultMask resultType)
    {
        BuffConfig config = skill.buffConfigs[index];
        if (config.Target == VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(44748) && ((int)resultType & (int)EResultMask.EMASK_BUFF_SELF) > 0)
        {
            int bufferId = skill.owner.bufferManager.CreateBuffer(config.ID, skill.owner, skill.skillId, skill.level, skill.skillIndex);
            // Only buffs with a negative Duration are also attached to the skill, under the owner.
            if (config.Duration < 0)
            {
                skill.AttachBuffer(skill.owner, bufferId);
            }
        }
        else if (config.Target == VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(44760) && ((int)resultType & (int)EResultMask.EMASK_BUFF_ENEMY) > 0)
        {
            int bufferId = bufferManager.CreateBuffer(config.ID, skill.owner, skill.skillId, skill.level, skill.skillIndex);
            // Only buffs with a negative Duration are also attached to the skill, this time under
            // this aircraft.
            if (config.Duration < 0)
            {
                skill.AttachBuffer(this, bufferId);
            }
        }
    }
    #endregion
}
