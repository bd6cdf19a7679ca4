using System.Collections.Generic;
using UnityEngine;
using UnityEngineExt;
using Protocols;
using Configs;
using DG.Tweening;
using System;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;
#if FB_ENABLE
using Facebook.Unity;
#endif

public partial class Aircraft : Unit
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void OnDamage(int damage, Unit attacker, string skillID)
    {
        if (damage > 0)
        {
            if (GameInfo.subMode == GameSubMode.BossMode)
            {
                if (attacker != null && string.IsNullOrEmpty(skillID))
                    return;
            }
            if (Shield > 0f)
            {
                if (Shield > damage)
                {
                    Shield -= damage;
                    return;
                }
                else
                {
                    damage -= (int)Shield;
                    Shield = 0;
                }
            }
            else if (m_selfSkill != null && m_selfSkill.ID == "behit_40" && attacker is Aircraft)
            {
                OnSkill(m_selfSkill.ID);
                HitBy(sfxManager.GetLastSkill(), EResultMask.EMASK_ALL);
            }
            if (damage > 0 && damage < HP && attacker != null)
            {
                Energy += damage * Damage2Energy;
            }
            if (string.IsNullOrEmpty(skillID) && IsSelfPlayer())
            {
                if (Shield > 0)
                {
                    onGeneralEvent.Invoke(GeneralEventType.Parry);
                }
                else if (damage >= MaxHP / 2f)
                {
                    onAttackedEvent.Invoke(null);
                }
            }
            Aircraft killer = attacker as Aircraft;
            if (string.IsNullOrEmpty(skillID))
            {
                if (killer != null && killer != this && killer.HaveSkill(GlobalConst.SKILL_GODSPEED))
                {
                    killer.OnSkill(GlobalConst.SKILL_GODSPEED, this);
                }
            }
        }
        if (damage > 0 && attacker != null && attacker.IsSelfPlayer())
        {
            m_beHitTime = Time.time;
        }
        HP -= damage;
        if (HP <= 0)
        {
            KillBy(attacker, skillID);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnDamageNet(float newHP, float newShield, float newEnergy, Unit atker, string skillID)
    {
        Debug.LogFormat("[Aircraft] {0} [HP,{1}/{2}] [Shlied,{3}/{4}] [Energy,{5}/{6}]", name, HP, newHP, Shield, newShield, Energy, newEnergy);
        if (HP - newHP > 0f)
        {
            if (atker != null && atker.IsSelfPlayer())
            {
                m_beHitTime = Time.time;
            }
        }
        Shield = newShield;
        Energy = newEnergy;

        if (string.IsNullOrEmpty(skillID) && IsSelfPlayer())
        {
            if (Shield > 0)
            {
                onGeneralEvent.Invoke(GeneralEventType.Parry);
            }
            else if (HP - newHP >= MaxHP / 2f)
            {
                onAttackedEvent.Invoke(null);
            }
        }

        if (m_selfSkill != null && m_selfSkill.ID == "behit_40")
        {
            if (atker is Aircraft && HP > newHP && !IsNetPlayer())
            {
                OnSkill(m_selfSkill.ID);
            }
        }

        Aircraft killer = atker as Aircraft;
        if (skillID == GlobalConst.SKILL_GODSPEED)
        {
            if (killer != null && killer.HaveSkill(GlobalConst.SKILL_GODSPEED))
            {
                killer.OnSkill(GlobalConst.SKILL_GODSPEED, this);
            }
        }

        HP = newHP;
        if (HP <= 0)
        {
            KillBy(atker, skillID);
            if (atker == null)
            {
                Singleton<Statistics>.Instance.HitBlock(MySceneManager.RacePath.GetBlockFromDistance(Distance));
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void UseSkillsByEvent(Aircraft track, TrackState type, float distance, FXBase useSkill)
    {
        if (track != this)
            return;
        if (m_selfSkill == null || m_selfSkill.ID != GlobalConst.SKILL_WINGMAN)
            return;

        if (type == TrackState.Track && useSkill != null && !m_trackAnswered)
        {
            int roll = UnityEngine.Random.Range(0, 100);
            bool used = false;
            for (int i = 0; i < m_wingmen.Count; i++)
            {
                WingPlane wingPlane = m_wingmen[i];
                if (wingPlane == null || !wingPlane.SkillEnable)
                    continue;
                bool isPicked = roll >= 30 * i && roll < 30 * (i + 1);
                if (!used && isPicked)
                {
                    used = true;
                    wingPlane.UseSkill(useSkill);
                }
                else
                {
                    wingPlane.UseSkill(null);
                }
            }
            m_trackedSkill = useSkill;
            m_trackAnswered = true;
            if (!used)
            {
                onTracked.Invoke(this, TrackState.Track, -3f, null);
            }
            return;
        }

        if ((TrackState.Miss == type) || (TrackState.Elude == type) || (TrackState.Hit == type))
        {
            if (m_trackedSkill != null)
            {
                sfxManager.RemoveWingPlaneSkill();
                m_trackedSkill = null;
            }
            m_trackAnswered = false;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public float ScoutDistance()
    {
        float result = 0f;
        if (m_selfSkill != null && m_selfSkill.ID == GlobalConst.SKILL_SCOUT) // 侦察
        {
            result = m_selfSkill.AttackRange;
        }
        return result;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void UpdateSkill()//处理技能，包括道具的拾取
    {
        if (m_selfSkill == null || IsNpc())
            return;

        if (m_selfSkill.ID == GlobalConst.SKILL_HARVEST && Time.time >= m_selfSkillReadyTime && Time.time - m_lastPowerUpTime > 1)
        {
            int gold = 0;
            bool isHit = MySceneManager.PowerUpManager.TryHarvest(this, m_selfSkill.AttackRange, out gold);
            if (gold != 0)
            {
                List<long> ids = new List<long>();
                ids.Add(gold);
                sfxManager.PlayLocalSkillForPowerUp(m_selfSkill.ID, ids, isHit);
                if (isHit)
                {
                    FXHarvest FXhar = sfxManager.GetLastSkill() as FXHarvest;
                    if (FXhar == null)
                        return;
                    MySceneManager.PowerUpManager.Harvest(this, gold, FXhar);
                }
                else
                {
                    MySceneManager.PowerUpManager.Harvest(this, gold, null);
                }
                m_selfSkillReadyTime = Time.time + (m_selfSkill.CD / 1000f);
            }
        }

        if (m_selfSkill.ID == GlobalConst.SKILL_SCOUT && Time.time >= m_selfSkillReadyTime)
        {
            OnSkill(m_selfSkill.ID);
            m_selfSkillReadyTime = Time.time + (m_selfSkill.CD / 1000f);
        }

        if (m_selfSkill.ID == "discharge_41" && (IsSelfPlayer() || IsAIPlayer()))
        {
            if (Time.time >= m_selfSkillReadyTime)
            {
                OnSkill(m_selfSkill.ID);
                m_selfSkillReadyTime = Time.time + (m_selfSkill.CD / 1000f);
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void SendItemResult(Unit source, string skillID, int value, EResultMask resultMask, int wingmanIndex = -1)
    {
        List<PlayerResult> results = new List<PlayerResult>();
        PlayerResult result = new PlayerResult();
        result.object_guid = IdentID;
        result.newbuff = string.Empty;
        result.wingmanIndex = wingmanIndex;
        results.Add(result);
        Debug.Log("[Aircraft] SendItemResult " + gameObject + " source " + source.name);
        RequireItemResult(source.IdentID, results, transform.position, skillID, value, (int)resultMask);
    }
}
