/*
 * Manages an aircraft's two skill slots and its boost energy. Burn uses up the skill in a slot,
 * either on the spot or, for the local or AI player in PVP, by sending a request whose reply comes
 * back through AckBurn; both paths remove the matching wing weapon through RemoveSkillEffect
 * before the slot burns. PowerUp fills the slots, turns surplus pickups into energy in PVE, and
 * spawns a weapon model for wing-mounted skills. ManageEnergy charges or drains Energy by speed
 * level, scaled by Time.deltaTime, sets OverloadFactor, and switches the glow animation when
 * energy reaches or leaves its maximum; ResetSpeedLevel returns to normal speed.
 */
using Configs;
using Protocols;
using UnityEngine;
using UnityEngineExt;

public partial class Aircraft : Unit
{
    /// <summary>
    /// Energy charging from pickups and over time happens only in this game type, and its assault
    /// and boss sub-modes block burning.
    /// </summary>
    private const GameType DefaultGameType = GameType.PVE;
    private const GameSubMode BurnLockedSubMode1 = GameSubMode.AssaultMode;
    private const GameSubMode BurnLockedSubMode2 = GameSubMode.BossMode;
    /// <summary>
    /// Stored as an int so it can be compared with the cast SpawnPoint of a skill config in
    /// PowerUp.
    /// </summary>
    private const int WeaponSpawnPoint = (int)WeaponPoint.Wings;

    /// <summary>
    /// Level zero is plain flight; ManageEnergy treats any level that is not zero or Level1 as the
    /// second boost level in PVE.
    /// </summary>
    private const SpeedLevel SpeedLevelNormal = (SpeedLevel)0;
    private const SpeedLevel SpeedLevelBoost1 = SpeedLevel.Level1;
    private const SpeedLevel SpeedLevelBoost2 = SpeedLevel.Level2;

    public void Burn(ShootType shootType)
    {
        // Burning is ignored unless the aircraft is flying.
        if (State != BattleState.Fly)
        {
            return;
        }
        if (GameInfo.gameType == DefaultGameType && (GameInfo.subMode == BurnLockedSubMode1 || GameInfo.subMode == BurnLockedSubMode2))
        {
            return;
        }
        if (shootType == ShootType.Left)
        {
            if (m_leftSkillSlot.On)
            {
                // In PVP the local and AI players only ask to burn here; the slot is emptied
                // later, when AckBurn gets the reply for this item id.
                if ((IsSelfPlayer() || IsAIPlayer()) && GameInfo.gameType == GameType.PVP)
                {
                    RequireBurnItem(m_leftSkillSlot.Id);
                }
                else
                {
                    RemoveSkillEffect(m_leftSkillSlot.Id);
                    m_leftSkillSlot.Burn();
                }
            }
        }
        else if (shootType == ShootType.Right)
        {
            if (m_rightSkillSlot.On)
            {
                if ((IsSelfPlayer() || IsAIPlayer()) && GameInfo.gameType == GameType.PVP)
                {
                    RequireBurnItem(m_rightSkillSlot.Id);
                }
                else
                {
                    RemoveSkillEffect(m_rightSkillSlot.Id);
                    m_rightSkillSlot.Burn();
                }
            }
        }
        // The guide event fires for every call that passes the two early checks, even if neither
        // slot held a skill.
        onActionEvent.Invoke(TaskID.GuideBurnSkill);
    }

    public void AckBurn(ReqAckBurnItem xData)
    {
        // The reply names the item, not the side, so the id is matched against both slots; if both
        // slots hold the same id, only the left one burns.
        string sid = xData.item_id;
        RemoveSkillEffect(sid);
        if (sid == m_leftSkillSlot.Id)
        {
            m_leftSkillSlot.Burn();
        }
        else if (sid == m_rightSkillSlot.Id)
        {
            m_rightSkillSlot.Burn();
        }
    }

    /// <summary>
    /// Skips empty ids and ids with no skill config, then hands only the first wing weapon carrying
    /// this skill id to gLQuFFD716.
    /// </summary>
    private void RemoveSkillEffect(string sid)
    {
        if (string.IsNullOrEmpty(sid))
        {
            return;
        }
        SkillConfig skillConfig = ConfigManager.GetSkillConfig(sid);
        if (skillConfig == null)
        {
            return;
        }
        foreach (WingWeapon current in m_wingWeapons)
        {
            if (current.skillId == sid)
            {
                gLQuFFD716(current);
                break;
            }
        }
    }

    /// <summary>
    /// Strips the wing weapons before clearing each slot, because RemoveSkillEffect looks them up
    /// by the slot's id.
    /// </summary>
    public void RemoveSkill()
    {
        RemoveSkillEffect(m_leftSkillSlot.Id);
        m_leftSkillSlot.Remove();
        RemoveSkillEffect(m_rightSkillSlot.Id);
        m_rightSkillSlot.Remove();
    }

    public void PowerUp(string powerUpID)
    {
        if (string.IsNullOrEmpty(powerUpID))
        {
            return;
        }
        if (powerUpID == VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(42702))
        {
            return;
        }
        // The glow plays once for every pickup that passes the two id checks, including ones that
        // end up as energy.
        LuminousAnimation(LuminousAnimationType.Ones);
        int count = 1;
        if (powerUpID == VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(42730))
        {
            // Example: with 20 bullets per clip, maxCount is 30 and a pickup brings 20; if the
            // left slot already holds 25, count is cut to 5, and if it holds 30, count becomes 0.
            int maxCount = (int)(GlobalVar.Const.GunBulletsPerClip * 1.5f);
            count = (int)GlobalVar.Const.GunBulletsPerClip;
            if (!m_leftSkillSlot.On)
            {
                m_leftSkillSlot.Set(powerUpID, count);
                return;
            }
            if (m_leftSkillSlot.Id == VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(42730))
            {
                if (m_leftSkillSlot.Count + count > maxCount)
                {
                    count = maxCount - m_leftSkillSlot.Count;
                }
                m_leftSkillSlot.Set(powerUpID, count);
                // A pickup that adds nothing to a full left slot is turned into energy instead, in
                // PVE only.
                if (count == 0 && GameInfo.gameType == DefaultGameType)
                {
                    Energy += GlobalVar.Const.PowerUpEnergyCharge + GlobalVar.Const.PowerUpEnergyChargeDelta * GetDistanceRank();
                }
                return;
            }
            // Left slot holds some other skill and right is full, so the pickup becomes energy in
            // PVE and is discarded otherwise.
            if (m_rightSkillSlot.On)
            {
                if (GameInfo.gameType == DefaultGameType)
                {
                    Energy += GlobalVar.Const.PowerUpEnergyCharge + GlobalVar.Const.PowerUpEnergyChargeDelta * GetDistanceRank();
                }
                return;
            }
            // The left slot takes the new pickup and the right slot is then filled from the saved
            // reference, meant to move the old skill to the right.
            SkillSlot skillSlot = m_leftSkillSlot;
            m_leftSkillSlot.Set(powerUpID, count);
            m_rightSkillSlot.Set(skillSlot.Id, skillSlot.Count);
            return;
        }

        // With both slots taken, a normal pickup is converted to energy, scaled by the distance
        // rank; outside PVE it is lost.
        if (m_leftSkillSlot.On && m_rightSkillSlot.On)
        {
            if (GameInfo.gameType == DefaultGameType)
            {
                Energy += GlobalVar.Const.PowerUpEnergyCharge + GlobalVar.Const.PowerUpEnergyChargeDelta * GetDistanceRank();
            }
            return;
        }
        if (m_leftSkillSlot.On)
        {
            m_rightSkillSlot.Set(powerUpID, count);
        }
        else
        {
            m_leftSkillSlot.Set(powerUpID, count);
        }

        SkillConfig skillConfig = ConfigManager.GetSkillConfig(powerUpID);
        // Only skills whose spawn point is the wings get a model on the aircraft.
        if ((int)skillConfig.SpawnPoint != WeaponSpawnPoint)
        {
            return;
        }
        UnityEngine.Object prefab = AssetManager.Load(skillConfig.Prefab);
        GameObject weaponObject = (GameObject)UnityEngine.Object.Instantiate(prefab);
        Transform weaponPoint = GetWeaponPoint(skillConfig, false);
        weaponObject.transform.rotation = transform.rotation;
        weaponObject.transform.parent = transform;
        weaponObject.transform.position = weaponPoint.position;
        Transform[] children = weaponObject.transform.GetChildren();
        // Starts at index 1, so the first child stays active and all the others are hidden.
        for (int i = 1; i < children.Length; i++)
        {
            children[i].gameObject.SetActive(false);
        }
        WingWeapon item = default(WingWeapon);
        item.isLeft = m_onLeftWing;
        item.model = weaponObject;
        item.skillId = powerUpID;
        m_wingWeapons.Add(item);
        ShadowManager.AddReceiver(item.model);
        IndirectLightManager.AddReceiver(item.model);
        if (SelfSkillID == VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(42752))
        {
            weaponObject.AddComponent<WeaponFloat>();
        }
    }

    public void ManageEnergy()
    {
        // Example: Energy 50 of 100 with PassiveSpeedUp 20 gives 0.5 × 20 / 100 = 0.1, so plain
        // flight runs at an OverloadFactor of 1.1.
        float passiveSpeedUp = Energy / MaxEnergy * GlobalVar.Const.PassiveSpeedUp / 100f;
        if (GameInfo.gameType == DefaultGameType)
        {
            if (m_speedLevel == SpeedLevelNormal)
            {
                Energy += Time.deltaTime * EnergyChargingSpeed * GlobalVar.Const.EnergyChargePerSecond;
                OverloadFactor = 1f + passiveSpeedUp;
            }
            else if (m_speedLevel == SpeedLevelBoost1)
            {
                Energy -= Time.deltaTime * GlobalVar.Const.BoostEnergyConsumPerSecond1;
                OverloadFactor = 1f + GlobalVar.Const.BoostOverloadPercent1 / 100f + passiveSpeedUp;
                // Boosting drains energy and falls back to normal speed once the energy is used
                // up.
                if (Energy <= 0f)
                {
                    ResetSpeedLevel();
                }
            }
            else
            {
                Energy -= Time.deltaTime * GlobalVar.Const.BoostEnergyConsumPerSecond2;
                OverloadFactor = 1f + GlobalVar.Const.BoostOverloadPercent2 / 100f + passiveSpeedUp;
                if (Energy <= 0f)
                {
                    ResetSpeedLevel();
                }
            }
        }
        else if (GameInfo.gameType == GameType.PVP)
        {
            // PVP never changes Energy here; this method only reads it to set the factor and to
            // end a boost.
            if (m_speedLevel == SpeedLevelNormal)
            {
                OverloadFactor = 1f + passiveSpeedUp;
            }
            else
            {
                if (m_speedLevel == SpeedLevelBoost1)
                {
                    OverloadFactor = 1f + GlobalVar.Const.BoostOverloadPercent1 / 100f + passiveSpeedUp;
                }
                else if (m_speedLevel == SpeedLevelBoost2)
                {
                    OverloadFactor = 1f + GlobalVar.Const.BoostOverloadPercent2 / 100f + passiveSpeedUp;
                }
                if (Energy <= 0f)
                {
                    ResetSpeedLevel();
                }
            }
        }

        // m_lastEnergy detects changes between calls, so the glow switches only on the call where
        // energy reaches the maximum or falls from it, not on every call.
        if (m_lastEnergy != Energy)
        {
            if (Energy == MaxEnergy)
            {
                if (m_lastEnergy != MaxEnergy)
                {
                    LuminousAnimation(LuminousAnimationType.Always);
                }
            }
            else if (m_lastEnergy == MaxEnergy && !HasState(BufferState.SuperArmor))
            {
                LuminousAnimation(LuminousAnimationType.Stop);
            }
            m_lastEnergy = Energy;
        }
    }

    public void ResetSpeedLevel()
    {
        m_speedLevel = SpeedLevelNormal;
        OverloadFactor = 1f;
        // Stops the boost sound with a 0.5 fade argument; the glow is kept if SuperArmor is
        // active, matching ManageEnergy.
        GameMain.StopSound(m_boostSoundId, 0.5f);
        if (!HasState(BufferState.SuperArmor))
        {
            LuminousAnimation(LuminousAnimationType.Stop);
        }
    }
}
