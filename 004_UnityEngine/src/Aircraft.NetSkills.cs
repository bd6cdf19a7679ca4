/*
 * Carries an aircraft's skills across the network. HitByNet applies a server hit result, then
 * attaches buffs, raises events, lets a shield cancel the effect and may fire the wing
 * counter-attack. Wingman hits and skills go to m_wingmen by index. The Require methods fill
 * NtfStartUseItem or NtfItemResult messages and send them through NotifyMessage. PreviewSkill
 * plays the self skill locally through a lazily built static table that maps skill IDs to case
 * numbers. m_selfSkill and m_selfSkillReadyTime are shared state that gate the counter-attack and
 * its cooldown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngineExt;
using Protocols;
using System.Runtime.CompilerServices;
using System;

/// <summary>
/// 战斗飞机。
/// </summary>
public partial class Aircraft : Unit
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void HitByNet(string skillId, Unit attacker, PlayerResult result, int skillIndex, EResultMask type)
    {
        // The server-reported hp, shield and mp are applied before any effect handling below.
        OnDamageNet(result.hp, result.shield, result.mp, attacker, skillId);

        // Looks up the attacker's live effect by skill index. When none is found, only the parry
        // check at the end runs.
        var fx = attacker.sfxManager.GetSkill(skillIndex);
        if (fx != null)
        {
            // Buffs attach for a teammate's skill, for a target with no shield and no AntiMagic
            // state, or for any damaging skill. For example, an enemy zero-damage skill on a
            // shielded target attaches nothing.
            if (fx.owner.TeamID == TeamID
                || (Shield == 0 && !HasState(BufferState.AntiMagic))
                || fx.skillConfig.Damage != 0)
            {
                for (int j = 0; j < fx.buffConfigs.Count; ++j)
                {
                    // Each buff config index is filtered separately against the result mask.
                    AttachBufferFilterResult(fx, j, type);
                }
            }

            // Unity's bool conversion is false once the object is destroyed, so no events are
            // raised on a destroyed aircraft.
            if (this)
            {
                if (Shield > 0)
                    onGeneralEvent.Invoke(GeneralEventType.Parry);
                else
                    onAttackedEvent.Invoke(fx.skillId);
            }

            // Only zero-damage effects are cancelled, and only when the server reports shield or
            // the target has AntiMagic.
            if (result.shield > 0 || HasState(BufferState.AntiMagic))
            {
                if (fx.skillConfig.Damage == 0)
                    fx.CancelByShield();
            }

            // A counter-attack needs the CVHalfSize self skill, a locally simulated and living
            // aircraft, a hit that does not come from Self onto Self, a skill not prefixed with
            // the CVHalfSize ID, and no Imprisoned or UnControllable state.
            if (m_selfSkill != null
                && m_selfSkill.ID == CVHalfSize.ID
                && (fx.owner != Self || this != Self)
                && !IsNetPlayer()
                && HP > 0
                && !fx.skillId.StartsWith(CVHalfSize.ID)
                && !HasState(BufferState.Imprisoned)
                && !HasState(BufferState.UnControllable)
                )
            {
                // These two skills return early, which also skips the parry check at the end.
                if (fx.skillId == SkillLoader.ResumeImprisonSkill || fx.skillId == VerifyConfig.hscsfaefse)
                    return;

                // CD is in milliseconds. For example, CD 3000 at Time.time 10 makes the skill
                // ready again at 13.
                if (Time.time >= m_selfSkillReadyTime)
                {
                    PlayWingCounterAttack(fx.owner);
                    m_selfSkillReadyTime = Time.time + m_selfSkill.CD / 1000f;
                }
            }
        }

        // The parry skill raises the attacked event whether or not an effect was found.
        if (skillId == SkillLoader.ParrySkill)
            onAttackedEvent.Invoke(skillId);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnWingPlaneHitbyNet(int index, string skillId, Unit attacker, PlayerResult result, int skillIndex, EResultMask type)
    {
        // The index must be within m_wingmen. The Unity null check skips destroyed wingmen.
        if (m_wingmen[index])//不判断血量
            m_wingmen[index].HitByNet(skillId, attacker, result, skillIndex, type);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void WingPlaneUseSkill(string skillID, int index, Entity target, int skillindex, Vector3 position, Quaternion rotation)
    {
        if (m_wingmen[index]) m_wingmen[index].UseSkillNet(skillID, skillindex, target, position, rotation);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void WingPlaneUseSkillEnd(int index, Entity target)
    {
        if (m_wingmen[index]) m_wingmen[index].UseSkillEndNet(target);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PlayHarvestNet(List<long> targets, int skillIndex)
    {
        // The first target carries the power-up unique id, cast to int, so the list must not be
        // empty.
        int powerUpUniqueId = (int)targets[0];
        var skillFx = MySceneManager.PowerUpManager.TryHarvestFromNet(powerUpUniqueId);

        // If the network harvest gives no effect, the self skill is played through the base
        // method, which bypasses this class's slot consumption. The effect at skillIndex is then
        // taken as FXHarvest.
        if (skillFx == null)
        {
            base.PlaySkillNet(m_selfSkill.ID, new List<Entity>(), skillIndex, Vector3.zero, Quaternion.identity);
            skillFx = this.sfxManager.GetSkill(skillIndex) as FXHarvest;
        }

        MySceneManager.PowerUpManager.Harvest(this, powerUpUniqueId, skillFx);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void PlaySkillNet(string skillID, List<Entity> targets, int skillIndex, Vector3 position, Quaternion rotation)
    {
        // The abhssahs skill returns without being played here.
        if (VerifyConfig.abhssahs == skillID)
            return;

        // The matching slot is consumed before playing. The left slot is checked first, so if both
        // slots share an ID only the left one is used.
        if (m_leftSkillSlot.Id == skillID)
        {
            m_leftSkillSlot.Use();
        }
        else if (m_rightSkillSlot.Id == skillID)
        {
            m_rightSkillSlot.Use();
        }
        else if (skillID.StartsWith(VerifyConfig.bhhajsa))
        {

        }

        // Runs for every skill not rejected above, whether or not a slot matched.
        base.PlaySkillNet(skillID, targets, skillIndex, position, rotation);

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void WingPlaneRotate(Quaternion rotate, bool usebackCamera)
    {
        // Only WingPlaneDefender wingmen rotate, and only while the self skill is aengfege.
        if (m_wingmen != null && m_wingmen.Count > 0)
        {
            if (SelfSkillID == VerifyConfig.aengfege)
            {
                foreach (var wingPlane in m_wingmen)
                {
                    if (wingPlane is WingPlaneDefender)
                    {
                        WingPlaneDefender pWingPlane = wingPlane as WingPlaneDefender;
                        if (pWingPlane)
                            pWingPlane.Rotate(rotate, usebackCamera);
                    }
                }
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RequireUseBackwardWingman(string skillID, long targetID, int skillindex, Vector3 position, Quaternion rotation, int index)
    {
        // Sends a single-target Ultimate start message tagged with the wingman index.
        NtfStartUseItem req = new NtfStartUseItem();

        req.idfrom = IdentID;
        req.playerIdTo.Add(targetID);
        req.skillID = skillID;
        req.skillIndex = skillindex;
        req.skillType = SkillType.Ultimate;
        req.position = Utility.Vector3ToPostion(position.x, position.y, position.z);
        // Rotation is sent as Euler angles through the same helper as position.
        req.rotation = Utility.Vector3ToPostion(rotation.eulerAngles.x, rotation.eulerAngles.y, rotation.eulerAngles.z);

        req.wingmanIndex = index;

        NotifyMessage<NtfStartUseItem>(req);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RequireUseWingmanItem(long targetID, int targetSkillindex, int index, int skillindex, Vector3 position, Quaternion rotation)
    {
        NtfStartUseItem req = new NtfStartUseItem();

        req.idfrom = IdentID;
        req.playerIdTo.Add(targetID);
        req.itemIdTo.Add(targetSkillindex);
        // The skill ID comes from m_selfSkill, not from a parameter. The target's skill index goes
        // into itemIdTo.
        req.skillID = m_selfSkill.ID;
        
        req.skillIndex = skillindex;
        req.skillType = SkillType.WingmanSkill;
        req.wingmanAction = WingmanAction.Start;
        req.position = Utility.Vector3ToPostion(position.x, position.y, position.z);
        req.rotation = Utility.Vector3ToPostion(rotation.eulerAngles.x, rotation.eulerAngles.y, rotation.eulerAngles.z);

        req.wingmanIndex = index;

        NotifyMessage<NtfStartUseItem>(req);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RequireUseWingmanItemEnd(long targetID, int targetSkillindex, int index)
    {
        NtfStartUseItem req = new NtfStartUseItem();

        req.idfrom = IdentID;
        req.playerIdTo.Add(targetID);
        req.itemIdTo.Add(targetSkillindex);
        req.skillID = m_selfSkill.ID;
        // The end message uses the Effect action with zero position and rotation, and it leaves
        // skillIndex unset.
        req.skillType = SkillType.WingmanSkill;
        req.wingmanAction = WingmanAction.Effect;
        req.position = Utility.Vector3ToPostion(0, 0, 0);
        req.rotation = Utility.Vector3ToPostion(0, 0, 0);

        req.wingmanIndex = index;
        NotifyMessage<NtfStartUseItem>(req);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RequireUseItem(List<long> targetIDs, string type, int index, Vector3 position, Quaternion rotation)
    {
        Debug.Log("RequireUseItem " + type);

        NtfStartUseItem req = new NtfStartUseItem();

        req.idfrom = IdentID;
        for (int i = 0; i < targetIDs.Count; ++i)
        {
            req.playerIdTo.Add(targetIDs[i]);
        }
        req.skillID = type;
        req.skillIndex = index;
        req.position = Utility.Vector3ToPostion(position.x, position.y, position.z);
        req.rotation = Utility.Vector3ToPostion(rotation.eulerAngles.x, rotation.eulerAngles.y, rotation.eulerAngles.z);

        // The skill type is picked by prefix: "Aircraft" gives AircraftSkill and the vinrlw prefix
        // gives Ultimate. Any other prefix leaves the message's default type.
        if (type.StartsWith("Aircraft"))
            req.skillType = SkillType.AircraftSkill;
        else if (type.StartsWith(VerifyConfig.vinrlw))
            req.skillType = SkillType.Ultimate;

        // -1 marks a use that does not come from a wingman.
        req.wingmanIndex = -1;

        NotifyMessage<NtfStartUseItem>(req);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RequireItemResult(long atker
        , List<PlayerResult> playerResults
        , Vector3 position
        , string skillId
        , int index
        , int resultType)
    {
        NtfItemResult req = new NtfItemResult();

        req.idfrom = atker;
        // A null list sends a message with an empty idto.
        if (playerResults != null)
        {
            for (int i = 0; i < playerResults.Count; ++i)
            {
                req.idto.Add(playerResults[i]);
            }
        }
        req.itemID = skillId;
        req.index = index;
        // resultType is cast straight to EResultMask without checking.
        req.result_mask = (EResultMask)resultType;

        NotifyMessage<NtfItemResult>(req);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PreviewSkill(Entity target)
    {
        string selfSkillId = m_selfSkill.ID;
        // Skills absent from the table do nothing.
        if (selfSkillId != null)
        {
            Dictionary<string, int> previewCases;
            // The table is built once on the first call and shared by all aircraft. Several IDs
            // share case 2.
            if (s_previewSkillCases == null)
            {
                previewCases = new Dictionary<string, int>(10);
                previewCases.Add(VerifyConfig.abhssahs, 5);
                previewCases.Add(empskillID, 2);
                previewCases.Add(CVHalfSize.ID, 4);
                previewCases.Add(VerifyConfig.vsjglsko, 2);
                previewCases.Add(VerifyConfig.hscsfaefse, 3);
                previewCases.Add(VerifyConfig.aengfege, 6);
                previewCases.Add(VerifyConfig.vorgrdio, 7);
                previewCases.Add(VerifyConfig.vsuruie, 2);
                previewCases.Add(VerifyConfig.kaifsaggw, 1);
                previewCases.Add(VerifyConfig.kasefseiel, 0);
                s_previewSkillCases = previewCases;
            }

            int skillCase;
            if (!s_previewSkillCases.TryGetValue(selfSkillId, out skillCase))
                return;

            switch (skillCase)
            {
                case 6:
                    // Case 6 fires the wingmen one per frame.
                    base.StartCoroutine(UseWingPlaneSkillsInTurn());
                    break;

                case 5:
                    // Case 5 plays the harvest locally with no targets. It then aims the preview
                    // at a random integer x and y from -100 to 99 at z 100.
                    sfxManager.PlayLocalSkillForPowerUp(m_selfSkill.ID, new List<long>(), true);

                    FXHarvest fXHarvest = sfxManager.GetLastSkill() as FXHarvest;
                    fXHarvest.SetPreview(new Vector3(UnityEngine.Random.Range(-100, 100), UnityEngine.Random.Range(-100, 100), 100));

                    break;

                case 2:
                    OnSkill(m_selfSkill.ID, null, null);
                    break;

                case 1:
                    {
                        // Case 1 fires every wingman in the same frame.
                        for (int i = 0; i < m_wingmen.Count; ++i)
                        {
                            m_wingmen[i].UseSkill(null);
                        }
                    }
                    break;

                case 0:
                    // Case 0 subtracts 50 directly from HP.
                    HP -= 50;
                    break;

                case 3:
                    OnSkill(m_selfSkill.ID, null, null);

                    // Case 3 adds an explosion from the fracture pool after playing the skill.
                    Singleton<EffectManager>.Instance.ExplosionAt(transform, transform.forward, m_fracturePool, true);
                    break;

                case 4:
                    {
                        // Case 4 reuses the counter-attack against the given target.
                        PlayWingCounterAttack(target);
                    }
                    break;
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void PlayWingCounterAttack(Entity target)
    {
        // Both counter wings must be present, otherwise nothing plays.
        if (this.m_leftCounterWing == null || this.m_rightCounterWing == null)
            return;

        // The wings slide to local x ±0.46 over 0.2 s. When the left slide completes, the target's
        // y is set to 1.5 plus a tenth of its y (20 becomes 3.5), and the emp skill fires at it.
        this.m_leftCounterWing.DOLocalMoveX(-0.46f, 0.2f, false).OnComplete(() =>
        {
            target.transform.position = new Vector3(target.transform.position.x, 1.5f + target.transform.position.y / 10, target.transform.position.z);
            PlaySkill(empskillID, new List<Entity>() { target });
        });
        this.m_rightCounterWing.DOLocalMoveX(0.46f, 0.2f, false);

        // After a 0.6 s delay the wings return to their rest x over 0.2 s, so they are back at
        // about 0.8 s.
        this.m_leftCounterWing
            .DOLocalMoveX(this.m_leftCounterWingRest.x, 0.2f, false)
            .SetDelay(.6f);
        this.m_rightCounterWing
            .DOLocalMoveX(this.m_rightCounterWingRest.x, 0.2f, false)
            .SetDelay(.6f);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private IEnumerator UseWingPlaneSkillsInTurn()
    {
        // Fires one wingman per frame by walking an index over m_wingmen.
        int wingPlaneIndex = 0;

        while (true)
        {
            // The yield comes first, so the first wingman fires on the next frame. The count is
            // re-read on each pass.
            yield return 0f;

            if (wingPlaneIndex < m_wingmen.Count)
            {
                m_wingmen[wingPlaneIndex].UseSkill(null);
                wingPlaneIndex++;
                continue;
            }
            break;
        }
    }
}
