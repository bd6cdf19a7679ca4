/*
 * Base class for aircraft units, holding the identity, team, player kind and enemy flag set by
 * InitUnit, which also builds the buff manager, sfx manager and a four-source sound pool. Buffs
 * add flat and percentage bonuses per property name in two dictionaries plus a bit-flag state
 * word. BufferedValue folds the bonuses into a base value, and SetState and RemoveState raise
 * onBuferStateChanged only when a flag actually changes. IsAttackableBy combines team, stealth
 * scouting and invincibility. InitUnit must run before Update, the sound methods or OnDestroy,
 * since they use what it creates.
 */
using System.Collections.Generic;
using Protocols;
using UnityEngine;
using UnityEngineExt;

//飞机的基类，包含飞机的ID、类型、队伍。
//玩家和NPC的类要去继承该类。
public abstract class Unit : Entity
{
    //飞机的唯一ID
    private long m_identID;

    //飞机的队伍ID
    private long m_teamID;

    //飞机的类型：玩家还是NPC
    private PlaneType m_playerType;

    //表示敌方玩家
    private bool m_isMyEnemy;
    public BufferManager bufferManager;

    public SfxManager sfxManager;

    private AudioSourcePool m_soundPool;
    
    // buff属性值附加
    private Dictionary<string, int> m_buffedIProperty = new Dictionary<string, int>();
    /// <summary>
    /// Percentages are fractions summed across buffs: 0.2 adds 20% of the base value.
    /// </summary>
    private Dictionary<string, float> m_buffedFProperty = new Dictionary<string, float>();

    // buff附加的状态标记
    private int m_buffedState;
    public class BufferStateChangedEvent : UnityEngine.Events.UnityEvent<BufferState, bool> { }

    /// <summary>
    /// Receives the flag and true when it is set or false when it is cleared; it fires only when
    /// the bit in m_buffedState actually flips.
    /// </summary>
    public BufferStateChangedEvent onBuferStateChanged;

    public abstract Transform GetWeaponPoint(SkillConfig skillConfig, bool use = false);

    protected void InitUnit(string name, long identID, PlaneType type, long team, bool enemy)
    {
        InitEntity(name);

        // Fields are stored before the managers are built so that IsSelfPlayer, used when creating
        // the sound pool, sees the new type.
        this.m_identID = identID;
        this.m_playerType = type;
        this.m_teamID = team;
        this.m_isMyEnemy = enemy;

        // 初始化效果掌控器
        bufferManager = new BufferManager(this);

        // 初始化 SfxManager
        sfxManager = new SfxManager(this);

        // 声音的初始化
        m_soundPool = new AudioSourcePool(4, !IsSelfPlayer(), gameObject);
    }

    public long IdentID
    {
        get { return m_identID; }
    }

    /// <summary>
    /// The returned id is what StopSound and IsSoundPlaying expect.
    /// </summary>
    public int PlaySound(string soundPath, bool loop = false)
    {
        return m_soundPool.Play(soundPath, loop);
    }

    public void StopSound(int id, float fadetime = 0)
    {
        m_soundPool.Stop(id, fadetime);
    }

    public bool IsSoundPlaying(int id)
    {
        return m_soundPool.IsSoundPlaying(id);
    }

    public PlaneType GetPlayerType()
    {
        return m_playerType;
    }

    //设置玩家类型-PVP时使用
    public void SetPlayerTypePVP()
    {
        // In PVP, network-driven units are relabelled as AI players; other types and other modes
        // are left unchanged.
        if (GameInfo.gameType == GameType.PVP)
        {
            if (m_playerType == PlaneType.net)
            {
                m_playerType = PlaneType.aiPlayer;
            }
        }
    }



    public bool IsSelfPlayer()
    {
        return GetPlayerType() == PlaneType.self;
    }

    public bool IsAIPlayer()
    {
        return GetPlayerType() == PlaneType.aiPlayer;
    }

    public bool IsNpc()
    {
        return GetPlayerType() == PlaneType.npc;
    }

    public bool IsNetPlayer()
    {
        return GetPlayerType() == PlaneType.net;
    }

    //获取队伍ID
    public long TeamID
    {
        get { return m_teamID; }
    }

    public bool IsMyEnemy()
    {
        return m_isMyEnemy;
    }
    
    // 添加buff属性值附加
    public void AddEffectProNum(string propertyName, int number)
    {
        // Repeated adds under one name sum, e.g. +5 then +3 gives 8; RemoveEffectProNum drops the
        // whole total, not one contribution.
        if (m_buffedIProperty.ContainsKey(propertyName))
        {
            m_buffedIProperty[propertyName] += number;
        }
        else
        {
            m_buffedIProperty.Add(propertyName, number);
        }
    }

    public void AddEffectProPercent(string propertyName, float percent)
    {
        if (m_buffedFProperty.ContainsKey(propertyName))
        {
            m_buffedFProperty[propertyName] += percent;
        }
        else
        {
            m_buffedFProperty.Add(propertyName, percent);
        }
    }

    public int GetEffectProNum(string propName)
    {
        // A name that was never added counts as no bonus.
        if (m_buffedIProperty.ContainsKey(propName))
        {
            return m_buffedIProperty[propName];
        }

        return 0;
    }

    public float GetEffectProPercent(string propName)
    {
        if (m_buffedFProperty.ContainsKey(propName))
        {
            return m_buffedFProperty[propName];
        }
        return 0;
    }

    public void RemoveEffectProNum(string propName)
    {
        if (m_buffedIProperty.ContainsKey(propName))
        {
            m_buffedIProperty.Remove(propName);
        }
    }

    public void RemoveEffectProPercent(string propName)
    {
        if (m_buffedFProperty.ContainsKey(propName))
        {
            m_buffedFProperty.Remove(propName);
        }
    }

    public void SetState(BufferState buffState)
    {
        // Setting a flag that is already present only logs and raises no event, and one
        // RemoveState clears it however many times it was set.
        if (HasState(buffState))
        {
            Debug.Log("设置状态:");
        }
        else
        {
            m_buffedState |= (int)buffState;
            onBuferStateChanged.Invoke(buffState, true);
        }
    }

    public void RemoveState(BufferState buffState)
    {
        if(HasState(buffState))
        { 
            m_buffedState &= ~(int)buffState;
            onBuferStateChanged.Invoke(buffState, false);
        }
        else
        {
            Debug.Log("移除状态:" + buffState);
        }
    }

    public bool HasState(BufferState state)
    {
        // True if any bit of state is set, so a combined mask matches on any one of its flags.
        return (m_buffedState & (int)state) != 0;
    }

    public float BufferedValue(string key, float value)
    {
        // In PVP the "Speed" key ignores both buffs and the base value and yields 0.
        if (GameInfo.gameType == GameType.PVP)
        {
            if (key == "Speed")
            {
                return 0;
            }

            if (key == "Speed")
            {
                return 0;
            }
        }

        int ipvalue = GetEffectProNum(key);    
        float fpvalue = GetEffectProPercent(key);
        
        // 限制百分比最低-1，不然会导致飞行模型崩溃
        fpvalue = Mathf.Max(-1, fpvalue);

        // E.g. base 100, percent 0.2 and flat 5 give 100 + 20 + 5 = 125; a percent of -1.5 is
        // clamped to -1, leaving only the flat 5.
        return value + value * fpvalue + ipvalue;
    }

    /// <summary>
    /// Order matters: invalid or same-team targets are rejected first, stealth blocks only non-aoe
    /// attacks unless the target is scouted, and prewarm returns true before the invincibility
    /// check, so invincible targets still count for prewarm.
    /// </summary>
    public override bool IsAttackableBy(Unit attacker, bool aoe, bool prewarm)
    {
        if (!IsValid())
        {
            return false;
        }

        if (TeamID == attacker.TeamID)
        {
            return false;
        }

        if (!aoe)
        {
            // 隐身状态则看不到目标，除非被描点
            if (HasState(BufferState.Stealth))
            {
                if (!BeScouted(attacker))
                {
                    return false;
                }
            }
        }

        if (prewarm)
        {
            return true;
        }

        return !HasState(BufferState.Invincible);
    }
    
    /// <summary>
    /// 获取角色被标记状态
    /// </summary>
    /// <param name="Scouter">描点角色</param>
    /// <returns></returns>
    public bool BeScouted(Unit Scouter)
    {
        if (TeamID == Scouter.TeamID)
        {
            return true;
        }

        // Otherwise the unit is visible if any aircraft on a team other than its own is within
        // that aircraft's ScoutDistance, not only the scouter itself.
        foreach (var aircraft in Singleton<BattleRoom>.Instance.m_aircrafts)
        {
            if (this.TeamID == aircraft.TeamID)
            {
                continue;
            }

            var distance = Vector3.Distance(transform.position, aircraft.transform.position);
            if (distance < aircraft.ScoutDistance())
            {
                return true;
            }
        }

        return false;
    }

    protected override void Update()
    {
        // Base entity update runs first, then the buffs tick.
        base.Update();

        bufferManager.Update();
    }

    public virtual void HitByNet(string skillId, Unit attacker, PlayerResult result, int skillIndex, EResultMask type)
    {
    }

    public virtual void Respawn(Vector3 position, Vector3 direction)
    {
    }

    // 处理收到其他客户端技能表演消息
    public virtual void PlaySkillNet(string skillID, List<Entity> targets, int skillIndex, Vector3 position, Quaternion rotation)
    {
        // Default for remote units replays the skill through sfxManager at the given position and
        // rotation.
        sfxManager.PlayRemoteSkill(skillID, skillIndex, targets, position, rotation, null);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        m_soundPool.StopAll();
    }

    /// <summary>
    /// Builds a hidden copy of the fracture prefab on the fracture layer, gives every mesh renderer
    /// in it one shared material copied from bodyMaterial, and wraps the copy in an InstancePool.
    /// </summary>
    protected InstancePool CreateFracturePool(string prefabPath, Material bodyMaterial)
    {
        GameObject fracturePrefab = AssetManager.Load<GameObject>(prefabPath);
        GameObject fractureParts = Instantiate(fracturePrefab);
        fractureParts.name = transform.name + "-fracture";
        fractureParts.SetLayerRecursively(GameLayers.FractureLayer);

        fractureParts.SetActive(false);

        // A copy, so later changes to the fracture material leave the body's material untouched.
        Material fractureMaterial = new Material(bodyMaterial);
        var renderers = fractureParts.GetComponentsInChildren<MeshRenderer>();
        foreach (var renderer in renderers)
        {
            renderer.material = fractureMaterial;
        }

        return new InstancePool(fractureParts, 2);
    }
}
