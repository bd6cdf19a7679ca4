/*
 * Applies combat network notifications to the battle scene and sends load-progress and
 * leave-battle messages through NotifyMessage. Each handler resolves the message's unit IDs with
 * GetUnitByID and returns early when a unit it needs is missing. It then passes the message data
 * to that unit's effect manager, aircraft, or keeper methods. Many handlers skip the local
 * aircraft (m_aircraftControl) and AI players, but collision damage and the DummyTest relive step
 * still apply to the local aircraft.
 */
using System;
using System.Security;
using System.Security.Cryptography;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Google.Protobuf;
using Google.Protobuf.Collections;
using SharpServer;
using Protocols;
using DG.Tweening;
using UnityEngine.Events;

public partial class BattleRoom : Singleton<BattleRoom>
{
    void OnNewMedal(NtfNewMedal ntf)
    {
        onNewMedalEvent.Invoke(ntf);
    }

    /// <summary>
    /// Only aircraft take burn acknowledgements; unknown IDs and other unit kinds are ignored.
    /// </summary>
    void OnAckBurnItem(ReqAckBurnItem ntf)
    {
        var iUnit = GetUnitByID(ntf.playerID);
        if (iUnit == null)
            return;
        Aircraft aircraft = iUnit as Aircraft;
        if (aircraft == null)
            return;
        aircraft.AckBurn(ntf);
    }

    void OnNtfEscape(NtfEscape ntf)
    {
        // idfrom_list and index_list are read in parallel by the same index, so index_list must be
        // at least as long as idfrom_list.
        for (int i = 0; i < ntf.idfrom_list.Count; i++)
        {
            var unit = GetUnitByID(ntf.idfrom_list[i]);
            // When result is false nobody plays an escape effect; the failure only matters below,
            // for the local aircraft.
            if (unit == null || !ntf.result) continue;
            unit.sfxManager.Escape(ntf.index_list[i]);
        }

        if (ntf.result == false)
        {
            if (Aircraft.Self.IdentID == ntf.playerID)
            {
                Aircraft.Self.onGeneralEvent.Invoke(GeneralEventType.NotEnoughEnergy);
            }
        }
    }

    void OnItemDisappear(NtfItemDisappear ntf)
    {
        Unit unit = GetUnitByID(ntf.target_ID);
        if (unit == null) return;
        FXBase attackerSkill = null;
        // An attacker_ID of -1 means no attacker, so attackerSkill stays null when passed to
        // HitByNet; a named attacker that is missing, or whose skill is gone, leaves the target
        // skill untouched.
        if (ntf.attacker_ID != -1)
        {
            Unit attacker = GetUnitByID(ntf.attacker_ID);
            if (attacker == null) return;
            attackerSkill = attacker.sfxManager.GetSkill(ntf.attacker_itemIndex);
            if (attackerSkill == null) return;
            if (attackerSkill.DestroyOnAttack)
                attacker.sfxManager.RemoveSkill(ntf.attacker_itemIndex);
        }
        var skill = unit.sfxManager.GetSkill(ntf.target_itemIndex);
        // The target skill is removed only when HitByNet returns false.
        if (skill && !skill.HitByNet(attackerSkill))
            unit.sfxManager.RemoveSkill(ntf.target_itemIndex);
    }

    void OnItemResult(NtfItemResult ntf)
    {
        Unit from = GetUnitByID(ntf.idfrom);
        if (from == null) return;
        var results = ntf.idto;
        // Only the first entry of idto is used; an empty list drops the message.
        if (results.Count == 0) return;
        var result = results[0];
        Unit to = GetUnitByID(result.object_guid);
        // ItemIDSkipApply skips the caster-side ApplyNet but still applies the hit below; ApplyNet
        // may receive a null target if the ID was unknown.
        if (ntf.itemID != IDConst.ItemIDSkipApply)
        {
            FXBase skill = from.sfxManager.GetSkill(ntf.index);
            if (skill)
                skill.ApplyNet(to);
        }
        Aircraft aircraft = to as Aircraft;
        // A wingmanIndex other than -1 on an aircraft target routes the hit to that wingman;
        // otherwise the unit itself takes it.
        if (result.wingmanIndex != -1 && aircraft)
            aircraft.OnWingPlaneHitbyNet(result.wingmanIndex, ntf.itemID, from, result, ntf.index, ntf.result_mask);
        else if (to != null)
        {
            to.HitByNet(ntf.itemID, from, result, ntf.index, ntf.result_mask);
        }
    }

    void OnNtfSkillAdd(NtfStartUseItem ntf)
    {
        Unit unit = GetUnitByID(ntf.idfrom);
        if (!unit)
        {
            UnityEngine.Debug.Log("从收到技能到播放出来更新，所占用时间： ");
            return;
        }
        // The local aircraft and AI players are excluded from replaying network skills.
        if (unit == m_aircraftControl || unit.IsAIPlayer())
            return;
        // For a keeper, the message's position and rotation are zeroed in place, so PlaySkillNet
        // later gets a zero vector and an identity rotation.
        if (unit is Keeper)
        {
            Keeper keeper = unit as Keeper;
            keeper.LuminousAnimation(LuminousAnimationType.Ones);
            ntf.position = Utility.Vector3ToPostion(0f, 0f, 0f);
            ntf.rotation = Utility.Vector3ToPostion(0f, 0f, 0f);
        }
        if (ntf.skillType == SkillType.WingmanSkill)
        {
            OnAircraftUseItem(ntf);
            return;
        }
        // Wingman air items are dropped, except on a backward-flying aircraft, where they play as
        // a wingman skill that starts at once.
        if (ntf.skillType == SkillType.Ultimate && ntf.wingmanIndex != -1 && !(unit is Keeper))
        {
            var aircraft = unit as Aircraft;
            if (aircraft && aircraft.IsBackWard)
            {
                ntf.skillType = SkillType.WingmanSkill;
                ntf.wingmanAction = WingmanAction.Start;
                OnAircraftUseItem(ntf);
            }
            return;
        }
        // This skill also plays the harvest net on a copy of the target IDs, then still falls
        // through to PlaySkillNet.
        if (ntf.skillID == IDConst.ItemIDBoss2SkillFire)
        {
            ((Aircraft)unit).PlayHarvestNet(new List<long>(ntf.playerIdTo), ntf.skillIndex);
        }
        // Rotation is sent as Euler angles and turned into a quaternion here.
        unit.PlaySkillNet(ntf.skillID, GetTargetEntities(ntf.playerIdTo), ntf.skillIndex,
            Utility.PostionToVector3(ntf.position.x, ntf.position.y, ntf.position.z),
            Quaternion.Euler(Utility.PostionToVector3(ntf.rotation.x, ntf.rotation.y, ntf.rotation.z)));
    }
    /// <summary>
    /// Unknown IDs are skipped, so the list can be shorter than the input and is empty for empty
    /// input.
    /// </summary>
    List<Entity> GetTargetEntities(RepeatedField<long> targetPlayers)
    {
        List<Entity> targetEntities = new List<Entity>();
        for (int i = 0; i < targetPlayers.Count; i++)
        {
            var targetEntity = GetUnitByID(targetPlayers[i]);
            if (targetEntity != null)
                targetEntities.Add(targetEntity);
        }
        return targetEntities;
    }
    void OnCollision(NtfCollision ntf)
    {
        Aircraft from = GetUnitByID(ntf.idfrom)as Aircraft;
        Aircraft to = GetUnitByID(ntf.idto.object_guid) as Aircraft;
        var result = ntf.idto;
        // Only a flying target is affected; the source aircraft may be null and is passed on as
        // is.
        if (to == null || to.State != BattleState.Fly)
            return;
        to.OnDamageNet(result.hp, result.shield, result.mp, from, null);
        // Damage applies to every flying target, the local aircraft included, but impact effects
        // below play only for other aircraft.
        if (to == m_aircraftControl)
            return;
        CollisionDamageType collisionType = (CollisionDamageType)ntf.collitype;
        if (collisionType == CollisionDamageType.vehicle)
            return;
        RaycastHit hit;
        // Casts from 10 units behind to 100 units ahead along the aircraft's forward axis against
        // solid layers; with no hit, no effects play.
        if (!Physics.Linecast(to.transform.position - to.transform.forward * 10, to.transform.position + to.transform.forward * 100, out hit, GameLayers.SolidMask))
            return;
        MapMaterialConfig config = MapMaterialManager.GetPhysicMaterial(hit.collider, hit.triangleIndex);

        if (to.IsDead())
        {
            Singleton<EffectManager>.Instance.BlackGroundAt(ref hit);
        }
        // A rub collision spawns big fragments; any other non-vehicle type spawns small ones.
        Singleton<EffectManager>.Instance.FragmentFallAt(ref hit, to.transform.forward, config, collisionType == CollisionDamageType.rub ? FragmentSize.Big : FragmentSize.Small);
    }

    void OnDeath(NtfDeath ntf)
    {
        // A keeper death drops an armor pack at the keeper's position and skips the aircraft
        // handling.
        if (ntf.idfrom == KeeperId)
        {
            Keeper keeper = GetUnitByID(KeeperId) as Keeper;
            if (keeper == null) return;
            MySceneManager.ArmorPackManager.CreateArmorPackFromKeeper(keeper.transform.position, keeper.transform.forward, ntf.time, ntf.medKitID);
            return;
        }
        Aircraft unit = GetUnitByID(ntf.idfrom) as Aircraft;
        if (unit == null) return;
        // Map deaths (reported by DieByMap) are replayed only for remote human players; the local
        // and AI players are left out.
        if (ntf.DeathType == DeathType.MapDynamic_Death && !unit.IsSelfPlayer() && !unit.IsAIPlayer())
        {
            unit.KillBy(null, null, DeathType.MapDynamic_Death);
        }
        // Every aircraft death drops a networked armor pack, whatever the death type.
        MySceneManager.ArmorPackManager.CreateArmorPackNet(unit.transform.position, unit.Distance, ntf.medKitID, ntf.time);
    }

    /// <summary>
    /// 通知加载进度条
    /// </summary>
    /// <param name="progress"></param>
    /// <param name="distance"></param>
    public void RequireLoad(long ownId, float progress, float distance)
    {
        // With no game type set, progress is not reported.
        if (GameInfo.gameType == GameType.None)
            return;
        NtfLoadReady ntf = new NtfLoadReady();
        ntf.id = ownId;
        // Progress comes in as a fraction and is sent as a rounded percent, e.g. 0.456 becomes 46;
        // distance is truncated, so 12.9 becomes 12.
        ntf.progress = Mathf.RoundToInt(progress * 100);
        ntf.distance = (int)distance;
        NotifyMessage(ntf);
    }

    public void LeaveBattle()
    {
        // Uses the current battle ID and the local player ID.
        NtfLeaveBattle ntf = new NtfLeaveBattle();
        ntf.battle_id = m_battleId;
        ntf.player_id = Singleton<PlayerManager>.Instance.PlayerID;
        NotifyMessage(ntf);
    }

    //战斗开始后的主界面数据处理
    void OnBattleData(NtfBattleData ntf)
    {
        List<long> movers = new List<long>(); //存储已移动的玩家
        // Move entries are passed to UpdateAircraftMoveInfo in message order.
        using (var es = ntf.moveList.GetEnumerator())
        {
            while (es.MoveNext())
            {
                var playerMove = es.Current;
                UpdateAircraftMoveInfo(playerMove, movers.Contains(playerMove.mover));
            }
        }
    }

	void OnDoAction(NtfDoAction ntf)
    {
        var play = GetUnitByID(ntf.idfrom) as AircraftControl;
		// Only remote human AircraftControl units replay actions; action IDs that match no
		// AISpinCommand are ignored.
		if (play == null || play == m_aircraftControl || play.IsAIPlayer()) return;
        string actionId = ntf.action_id;
        if (actionId == AISpinCommand.fastSelfRollR)
            play.Roll(true, 1);
        else if (actionId == AISpinCommand.fastSelfRollL)
            play.Roll(false, 1);
        else if (actionId == AISpinCommand.fireworks)
            play.PlayFireworks(ntf.parameter);
    }

    void OnPlayerRelive(NtfRelive ntf)
    {
        Unit player = GetUnitByID(ntf.idfrom);
        // Logs on every relive, with the unit name or "null".
        UnityEngine.Debug.LogWarningFormat("OnPlayerRelive unit is null,idfrom {0}", !player ? "null" : player.Name);
        // Remote human players respawn at the sent position and direction, and any DummyAircraft
        // component is relived too.
        if (player != null && player != m_aircraftControl && !player.IsAIPlayer())
        {
            Vector3 vec1 = Utility.PostionToVector3(ntf.position.x, ntf.position.y, ntf.position.z);
            Vector3 vec2 = Utility.PostionToVector3(ntf.direction.x, ntf.direction.y, ntf.direction.z);
            player.Respawn(vec1, vec2);
            DummyAircraft dummy = player.GetComponent<DummyAircraft>();
            if (dummy)
            {
                dummy.Relive(vec1, vec2);
            }
        }
        // The local aircraft is not respawned here; only its DummyTest component, if present, gets
        // the new position and direction.
        if (player == m_aircraftControl)
        {
            DummyTest dummyTest = m_aircraftControl.gameObject.GetComponent<DummyTest>();
            if (dummyTest)
                dummyTest.Relive(Utility.PostionToVector3(ntf.position.x, ntf.position.y, ntf.position.z),
                    Utility.PostionToVector3(ntf.direction.x, ntf.direction.y, ntf.direction.z));
        }
    }
}
