/*
 * Spawns and tracks skill effect objects for one owning unit, keyed by a per-owner skill index.
 * Local plays step the index, spawn the configured prefab with its script through _playLocalSkill,
 * and in PVP send a use request built from the object just spawned. Remote plays use the same
 * spawn path with the index supplied by the caller. The index-to-object and index-to-wingplane
 * maps are shared by the lookup, escape, removal and destroy methods, so an index must be spawned
 * before OnRequireUseItem or GetSkill can find it, and ChangeAIController resets the counter from
 * the stored keys.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngineExt;
using Protocols;
using System.Linq;

public class SfxManager
{
    #region Fields
    Unit m_Owner;
    /// <summary>
    /// Most recent locally assigned skill index: incremented for the self player or AI and
    /// decremented otherwise, so from 0 a self player's first two skills get 1 and 2 while another
    /// unit's get -1 and -2.
    /// </summary>
    int m_SkillIndex;
    /// <summary>
    /// Spawned effect object per skill index; a repeated index replaces the stored entry.
    /// </summary>
    Dictionary<int, GameObject> m_FxObjs;
    /// <summary>
    /// Wingplane that fired the skill at an index; Dictionary.Add throws on a duplicate key, so an
    /// index must be removed through DestroyObject or DestroyAllFx before it is added again.
    /// </summary>
    Dictionary<int, WingPlane> m_IndexToWingplanes;
    /// <summary>
    /// Only pyrobomb effects spawned in strafe mode are added here.
    /// </summary>
    List<FXBase> owner_Weapons;
    public List<FXBase> OwnerWeapons { get { return owner_Weapons; } }
    #endregion

    public SfxManager(Unit owner)
    {
        m_Owner = owner;
        m_FxObjs = new Dictionary<int, GameObject>();
        m_IndexToWingplanes = new Dictionary<int, WingPlane>();
        owner_Weapons = new List<FXBase>();
    }

    #region Local Operations

    /// <summary>
    /// Plays the skill with the specified skillID locally.
    /// </summary>
    /// <param name="skillID">Skill I.</param>
    public void PlayLocalSkill(string skillID, List<Entity> skillTargets, WingPlane wingplane = null)
    {
        // The counter moves before spawning so the wingplane map, _playLocalSkill and
        // OnRequireUseItem all use the same new index.
        if (m_Owner.IsSelfPlayer() || m_Owner.IsAIPlayer())
            m_SkillIndex++;
        else
            m_SkillIndex--;

        //wingman
        if (wingplane != null)
            m_IndexToWingplanes.Add(m_SkillIndex, wingplane);

        Aircraft aircraft = m_Owner as Aircraft;
        // Only a self player owning adrenaline while the camera faces backward gets an explicit
        // spawn pose; every other case passes Vector3.zero, which _playLocalSkill reads as "use
        // the weapon point".
        if (aircraft && aircraft.IsSelfPlayer() && aircraft.HaveSkill("adrenaline") && CameraControl.Instance.Backward)
        {
            Transform _backTransform = m_Owner.GetWeaponPoint(ConfigManager.GetSkillConfig(skillID));
            if (wingplane != null && skillID == "adrenaline")
            {
                _backTransform = wingplane.GetWeaponPoint(ConfigManager.GetSkillConfig(skillID), false);
                // In preview mode the wingplane's own rotation is used instead of the camera's.
                _playLocalSkill(skillID, m_SkillIndex, skillTargets, _backTransform.position, !GameInfo.PreviewMode ? CameraControl.Instance.transform.rotation : wingplane.transform.rotation);
            }
            else if (skillID == "adrenaline" || skillID == "lightning" || skillID == "crabshoot")
                _playLocalSkill(skillID, m_SkillIndex, skillTargets, Vector3.zero, Quaternion.identity);
            else
                _playLocalSkill(skillID, m_SkillIndex, skillTargets, _backTransform.position, CameraControl.GetShotCamera().transform.rotation);
        }
        else
        {
            _playLocalSkill(skillID, m_SkillIndex, skillTargets, Vector3.zero, Quaternion.identity);
        }

        if (GameInfo.gameType == GameType.PVP)
        {
            // These skills send no request from here; strafebomb sends its own through
            // PlayLocalSkillForPowerUp.
            if (skillID != "fragmentation" && skillID != "strafebomb" && skillID != "missileblockade" && skillID != "dashboard")
                OnRequireUseItem(skillID, skillTargets, wingplane);
        }
    }

    /// <summary>
    /// Plays a power-up skill locally and, in PVP, requests its use from the server.
    /// </summary>
    /// <param name="skillID">Skill I.</param>
    /// <param name="skillTargets">targets</param>
    public void PlayLocalSkillForPowerUp(string skillID, List<long> skillTargets, bool isnew)
    {
        // Any other ID returns before the counter changes.
        if (skillID != "strafebomb")
            return;

        if (m_Owner.IsSelfPlayer() || m_Owner.IsAIPlayer())
            m_SkillIndex++;
        else
            m_SkillIndex--;
        //本地生成
        if (isnew)
            _playLocalSkill(skillID, m_SkillIndex, new List<Entity>(), Vector3.zero, Quaternion.identity);
        // The request is sent in PVP whether or not isnew spawned a local object.
        if (GameInfo.gameType == GameType.PVP)
        {
            Aircraft aircraft = m_Owner as Aircraft;
            aircraft.RequireUseItem(skillTargets, skillID, m_SkillIndex, Vector3.zero, Quaternion.identity);
        }
    }

    /// <summary>
    /// Plays a remote skill
    /// </summary>
    /// <returns>The remote skill.</returns>
    /// <param name="skillID">Skill I.</param>
    /// <param name="skillIndex">Skill index.</param>
    public void PlayRemoteSkill(string skillID, int skillIndex, List<Entity> targets, Vector3 position, Quaternion rotation, WingPlane wingplane = null)
    {
        Debug.LogWarning(m_Owner.Name + " play a remote skill " + skillID + ", index: " + skillIndex);

        // Same duplicate-key rule as in PlayLocalSkill: the remote index must not already map to a
        // wingplane.
        if (wingplane != null)
            m_IndexToWingplanes.Add(skillIndex, wingplane);

        _playLocalSkill(skillID, skillIndex, targets, position, rotation);
    }

    /// <summary>
    /// Shared spawn path for local and remote skills: load and instantiate the prefab, retire an
    /// older zero-damage instance of the same skill, attach the configured script, place the
    /// object, initialise it and store it under index.
    /// </summary>
    void _playLocalSkill(string skillid, int index, List<Entity> targets, Vector3 pos, Quaternion rot)
    {
        SkillConfig _config = ConfigManager.GetSkillConfig(skillid);
        if (_config == null)
            return;

        UnityEngine.Object _loadedAsset = AssetManager.Load(_config.Prefab);
        GameObject _go = (GameObject)UnityEngine.Object.Instantiate(_loadedAsset);
        _go.SetLayerRecursively(GameLayers.WeaponLayer);

        if (_go == null)
        {
            return;
        }

        if (_config.Script.Length == 0)
        {
            Debug.LogErrorFormat("When you play a skill[{0}], the param script can not be null!", skillid);
            return;
        }

        FXBase[] fxBases = m_Owner.GetComponentsInChildren<FXBase>();

        foreach (var fxBase in fxBases)
        {
            // A zero-damage config replaces an existing instance of the same skill on the owner;
            // the break means only the first match is destroyed, and missile passes false to
            // DestroyFx.
            if (fxBase.skillId == skillid && _config.Damage == 0)
            {
                if (skillid == "missile")
                {
                    fxBase.DestroyFx(false);
                }
                else
                {
                    fxBase.DestroyFx();
                }
                break;
            }
        }

        //Adding Script
        Type _type = ReflectManager.GetTypeByName(_config.Script);
        // The config's Script string names the FXBase subtype that is attached, resolved through
        // ReflectManager.
        FXBase _fxBase = (FXBase)_go.AddComponent(_type);

        if (targets != null)
        {
            // For the self player, each target already tracked in MultiTargets is linked to this
            // new effect.
            for (int i = 0; i < targets.Count; i++)
            {
                if (m_Owner.IsSelfPlayer())
                {
                    PlayerAircraft player = m_Owner as PlayerAircraft;
                    if (player && player.MultiTargets.ContainsKey(targets[i]))
                    {
                        player.MultiTargets[targets[i]].fxBase = _fxBase;
                    }
                }

            }
        }

        if (GameInfo.StrafeMode && skillid == "pyrobomb")
        {
            owner_Weapons.Add(_fxBase);
        }

        Transform _attackpoint = m_Owner.GetWeaponPoint(_config);
        // Wingman skills take their weapon point from the wingplane registered under this index,
        // so the map entry must exist before this call, as PlayLocalSkill and PlayRemoteSkill
        // arrange.
        if (_config.ID.StartsWith("skill_wingman"))
        {
            _attackpoint = GetWingPlane(index).GetWeaponPoint(_config);
        }
        // A zero pos means no explicit pose: both position and rotation then come from the attack
        // point and rot is ignored, e.g. (Vector3.zero, identity) spawns at the weapon point with
        // its rotation.
        _go.transform.position = pos == Vector3.zero ? _attackpoint.position : pos;
        _go.transform.rotation = pos == Vector3.zero ? _attackpoint.rotation : rot;

        // Owners that are not Aircraft initialise the effect at level 0.
        int weaponlevel = 0;
        Aircraft _aircraft = m_Owner as Aircraft;
        if (_aircraft)
            weaponlevel = _aircraft.GetSkillLevel(skillid);

        _fxBase.Init(m_Owner, skillid, _config, weaponlevel, index, targets);

        // Stored last, so a lookup by index finds the effect only after Init has run.
        if (!m_FxObjs.ContainsKey(index))
            m_FxObjs.Add(index, _go);
        else
            m_FxObjs[index] = _go;
    }

    /// <summary>
    /// Converts targets to IDs, keeping only non-null Unit entries, and reads the pose from the
    /// object stored under m_SkillIndex, so it must run after _playLocalSkill stored that index.
    /// </summary>
    void OnRequireUseItem(string skillID, List<Entity> skillTargets, WingPlane wingplane = null)
    {
        List<long> skillTargetsID = new List<long>();
        for (int i = 0; i < skillTargets.Count; i++)
        {
            if (skillTargets[i] == null) continue;
            var unit = skillTargets[i] as Unit;
            if (unit != null)
                skillTargetsID.Add(unit.IdentID);
        }

        Aircraft _request = m_Owner.GetComponent<Aircraft>();

        Transform _attackpoint = m_FxObjs[m_SkillIndex].transform;
        Vector3 _framepos = Vector3.zero;
        Quaternion _framerot = Quaternion.identity;
        // Only these three skills send their spawn pose; others send zero and identity, which
        // _playLocalSkill on a PlayRemoteSkill call reads as "use the weapon point".
        if (skillID == "backward" || skillID == "bank" || skillID == "adrenaline")
        {
            _framepos = _attackpoint.position;
            _framerot = _attackpoint.rotation;
        }

        if (_request)
        {
            // Wingman requests pick their target this way: an FXBase first target sends its owner
            // ID and skill index, no targets send 0 and -1, otherwise the first Unit ID with -1.
            if (wingplane != null && skillID.StartsWith("skill_wingman"))
            {
                if (skillTargets.Count > 0 && skillTargets[0] is FXBase)
                {
                    FXBase skillPara = skillTargets[0] as FXBase;
                    _request.RequireUseWingmanItem(skillPara.owner.IdentID, skillPara.skillIndex, wingplane.Index, m_SkillIndex, _framepos, _framerot);
                }
                else if (skillTargets.Count == 0)
                {
                    _request.RequireUseWingmanItem(0, -1, wingplane.Index, m_SkillIndex, _framepos, _framerot);
                }
                else
                {
                    _request.RequireUseWingmanItem(skillTargetsID[0], -1, wingplane.Index, m_SkillIndex, _framepos, _framerot);
                }

            }
            else if (_request.IsSelfPlayer() && _request.SelfSkillID == "adrenaline" && skillID == "adrenaline" && CameraControl.Instance.Backward && wingplane != null)
            {
                _request.RequireUseBackwardWingman(skillID, skillTargetsID.Count > 0 ? skillTargetsID[0] : 0, m_SkillIndex, _framepos, _framerot, wingplane.Index);
            }
            else
                _request.RequireUseItem(skillTargetsID, skillID, m_SkillIndex, _framepos, _framerot);
        }

    }

    /// <summary>
    /// Triggers the effect's remote disappearance; the map entry stays until DestroyObject removes
    /// it.
    /// </summary>
    public void RemoveSkill(int index)
    {
        if (m_FxObjs.ContainsKey(index))
        {
            FXBase _fx = m_FxObjs[index].GetComponent<FXBase>();
            if (_fx != null)
            {
                Debug.Log("The skill " + _fx.Name + " with " + index + " has been disappeared.");
                _fx.DisapearRemote();
            }
            else
            {
                Debug.LogWarning("The index of " + index + " seems doesn't exit!");
            }
        }
        else
        {
            Debug.LogWarning("The index of " + index + " seems doesn't exit!");
        }
    }

    public void Escape(int index)
    {
        if (m_FxObjs.ContainsKey(index))
        {
            FXBase _fx = m_FxObjs[index].GetComponent<FXBase>();
            if (_fx != null)
                _fx.BeEscapedRemote();
        }
        else
        {
            Debug.LogWarning("The index of " + index + " seems doesn't exit!");
        }
    }

    public void EscapeAll()
    {
        foreach (KeyValuePair<int, GameObject> item in m_FxObjs)
        {
            FXBase _fx = item.Value.GetComponent<FXBase>();
            if (_fx != null)
                _fx.BeEscapedRemote();
        }
    }

    /// <summary>
    /// Returns the skill indexes of stored effects that report being escaped by target, skipping
    /// null entries.
    /// </summary>
    public List<int> BeEscapedBy(Unit target)
    {
        List<int> escapedSkill = new List<int>();

        foreach (KeyValuePair<int, GameObject> item in m_FxObjs)
        {
            if (item.Value != null)
            {
                FXBase _fx = item.Value.GetComponent<FXBase>();
                if (_fx.BeEscapedBy(target))
                    escapedSkill.Add(_fx.skillIndex);
            }
        }
        return escapedSkill;

    }

    /// <summary>
    /// Drops the wingplane link either way, and returns true only when an effect object existed and
    /// was destroyed.
    /// </summary>
    public bool DestroyObject(int index)
    {
        if (m_IndexToWingplanes.ContainsKey(index))
        {
            m_IndexToWingplanes.Remove(index);
        }

        if (m_FxObjs.ContainsKey(index))
        {
            GameObject.Destroy(m_FxObjs[index]);
            m_FxObjs.Remove(index);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Get Skill with skill index
    /// </summary>
    /// <returns>skill fxbase</returns>
    /// <param name="index">sikll index</param>
    public FXBase GetSkill(int index)
    {
        // Index 0 is treated as no skill.
        if (index == 0)
            return null;

        GameObject _go;
        if (m_FxObjs.TryGetValue(index, out _go))
            return _go.GetComponent<FXBase>();

        Debug.LogWarning("you get a null skill index!" + index + ",Aircraft: " + m_Owner.name);
        return null;
    }

    /// <summary>
    /// Looks up the current counter value, i.e. the last locally assigned index.
    /// </summary>
    public FXBase GetLastSkill()
    {
        GameObject _go;
        if (m_FxObjs.TryGetValue(m_SkillIndex, out _go))
            return _go.GetComponent<FXBase>();

        return null;
    }

    public WingPlane GetWingPlane(int index)
    {
        WingPlane wingplane;
        if (m_IndexToWingplanes.TryGetValue(index, out wingplane))
            return wingplane;

        return null;
    }

    /// <summary>
    /// For each wingplane-linked index, sends a disappear packet and then runs the remote
    /// disappearance; the map entries are not removed here.
    /// </summary>
    public void RemoveWingPlaneSkill()
    {
        if (m_IndexToWingplanes.Count <= 0)
            return;
        foreach (var item in m_IndexToWingplanes)
        {
            GetSkill(item.Key).SendDisappearPacket(-1, -1, string.Empty);
            GetSkill(item.Key).DisapearRemote();
        }
    }

    /// <summary>
    /// Only the wingplane map is cleared; entries in m_FxObjs are kept.
    /// </summary>
    public void DestroyAllFx()
    {
        foreach (var fx in m_FxObjs)
        {
            if (fx.Value != null)
            {
                FXBase _fxBase = fx.Value.GetComponent<FXBase>();
                _fxBase.DestroyFx();
            }
        }
        m_IndexToWingplanes.Clear();
    }

    /// <summary>
    /// Sets the counter to the highest stored index but not below 0, e.g. keys {-3, 2, 5} give 5,
    /// and only negative keys give 0.
    /// </summary>
    public void ChangeAIController()
    {
        int _maxindex = 0;
        foreach (var item in m_FxObjs)
        {
            if (item.Key > _maxindex)
                _maxindex = item.Key;
        }
        m_SkillIndex = _maxindex;
    }
    #endregion
}
