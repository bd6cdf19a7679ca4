/*
 * Holds an aircraft's combat attributes and turns its actions into protobuf messages for the
 * battle room. InitProperty fills the fields from a PlayerBattleInfo and an AircraftConfig,
 * derives speed, turn and energy values, then calls OnStateChanged to reset per-life state, so the
 * derived getters are only meaningful after it runs. MaxSpeed, EnergyGain and Damage2Energy mix
 * base fields with BufferedValue modifiers, while the Speed, Energy and ASpeed setters clamp to
 * fixed ranges. Each Require method fills one message with IdentID and its arguments and hands it
 * to NotifyMessage or Request, which drop it in PVE and otherwise forward it to the BattleRoom
 * singleton.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Protocols;
using Google.Protobuf;

/// <summary>
/// 飞机
/// </summary>
public partial class Aircraft : Unit
{
    /// <summary>
    /// 序号
    /// </summary>
    public int Index
    {
        get { return m_index; }
        set { m_index = value; }
    }

    /// <summary>
    /// 最大HP
    /// </summary>
    public int MaxHP
    {
        get { return m_maxHP; }
        set { m_maxHP = value; }
    }

    /// <summary>
    /// 最大地面速度
    /// </summary>
    public float MaxSpeed
    {
        // The buffered speed is capped at twice the basic speed, e.g. basic 50 with a buffered 130
        // gives Mathf.Min(130, 100) = 100.
        get { return Mathf.Min(BufferedValue(ModAttributeType.MaxSpeed, m_basicMaxSpeed), m_basicMaxSpeed * 2); }
    }

    /// <summary>
    /// 最大地面速度
    /// </summary>
    public float BasicMaxSpeed
    {
        get { return m_basicMaxSpeed; }
        set { m_basicMaxSpeed = value; }
    }

    /// <summary>
    /// 加速度
    /// </summary>
    public float MaxAcceleration
    {
        get { return m_maxAcceleration; }
    }

    /// <summary>
    /// 最大旋转角速度
    /// </summary>
    public Vector3 MaxRotateAngularVelocity
    {
        get { return m_maxRotateAngularVelocity; }
    }

    /// <summary>
    /// 转弯圆弧曲率
    /// </summary>
    public float RotateAspect
    {
        get { return m_rotateAspect; }
    }

    /// <summary>
    /// 最大能量
    /// </summary>
    public int MaxEnergy
    {
        get { return m_maxEnergy; }
    }

    /// <summary>
    /// 能量充能速度
    /// </summary>
    public float EnergyChargingSpeed
    {
        get { return m_energyChargingSpeed; }
    }

    /// <summary>
    /// 能量值
    /// </summary>
    public float EnergyGain
    {
        get { return BufferedValue(ModAttributeType.EnergyGain, 0); }
    }

    /// <summary>
    /// 工具能量加成
    /// </summary>
    public float Damage2Energy
    {
        // The buffered value is read as a percentage with 100 as its base, so 100 yields 0 and 200
        // yields 1.
        get { return BufferedValue(ModAttributeType.Damage2Energy, 100) / 100 - 1; }
    }

    /// <summary>
    /// 瞄准距离
    /// </summary>
    public int AimRange
    {
        get { return m_aimRange; }
    }

    /// <summary>
    /// 锁定时间
    /// </summary>
    public float AimLockTime
    {
        get { return m_aimLockTime; }
    }

    /// <summary>
    ///  复活时间
    /// </summary>
    public float ReliveTime
    {
        get { return m_reliveTime; }
    }

    /// <summary>
    /// 稳定性
    /// </summary>
    public int Stability
    {
        get { return m_stability; }
    }

    /// <summary>
    /// 子弹伤害
    /// </summary>
    public int BulletDamage
    {
        get { return m_bulletDamage; }
    }

    /// <summary>
    /// 头像
    /// </summary>
    public string Avatar
    {
        get { return m_avatar; }
    }

    /// <summary>
    /// 速度
    /// </summary>
    public float Speed
    {
        get { return m_currentSpeed; }
        // The ceiling is twice the basic speed, the same cap MaxSpeed uses, not MaxSpeed itself,
        // so buffs below that cap do not limit the stored speed.
        set { m_currentSpeed = Mathf.Clamp(value, 0, m_basicMaxSpeed * 2); }
    }

    /// <summary>
    /// 能量
    /// </summary>
    public float Energy
    {
        get { return m_energy; }
        set 
        {
            // The sound check compares the raw value before clamping, so it still plays for the
            // local player when energy already sits at MaxEnergy and a larger value arrives.
            if (IsSelfPlayer() && value > m_energy && !GameInfo.Recoding)
            {
                GameMain.PlaySound(GlobalVar.AudioId.EnergyCharge, false);
            }

            // Energy is held between 0 and MaxEnergy, which InitProperty takes from boost_power.
            m_energy = Mathf.Clamp(value, 0, MaxEnergy); 
        }
    }

    /// <summary>
    /// 加速度
    /// </summary>
    public float ASpeed
    {
        get { return m_acceleration; }
        // The upper bound is MaxAcceleration, which InitProperty fixes at 30.
        set { m_acceleration = Mathf.Clamp(value, 0, MaxAcceleration); }
    }

    [method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void RequireItemDisappear(int index, string id, long attackerId,  int attackSkillIndex, string attackSkillId)
    {
        // This aircraft is always the target here; the attacker's id, item index and skill id come
        // from the caller.
        NtfItemDisappear sync = new NtfItemDisappear
        {
            attacker_itemID = attackSkillId,
            target_ID = IdentID,
            target_itemIndex = index,
            attacker_itemIndex = attackSkillIndex,
            attacker_ID = attackerId,
            target_itemID = id,
        };

        NotifyMessage(sync);
    }

    [method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void RequireCollision(long attackerID, Vector3 position, int strength, CollisionDamageType type)
    {
        // The target is wrapped in a PlayerResult with only object_guid set, and the damage type
        // travels as its int value.
        NtfCollision collision = new NtfCollision();
        PlayerResult info = new PlayerResult();
        info.object_guid = IdentID;

        collision.idfrom = attackerID;
        collision.idto = info;
        collision.strength = strength;
        collision.collitype = (int)type;

        NotifyMessage(collision);
    }

    [method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void RequirePickItem(int index, int rank, string skillid)
    {
        NtfPickItem pick = new NtfPickItem();

        pick.idfrom = IdentID;
        pick.item_id = skillid;
        pick.index = index;

        // refreshtime is always sent as 0.
        pick.refreshtime = 0;

        NotifyMessage(pick);

        // After the pick is announced, the "PropHide" skill alone also triggers JNpu0WpCcm on Self
        // with this index and EMASK_DAMAGE.
        if (skillid == "PropHide")
        {
            JNpu0WpCcm(Self, skillid, index, EResultMask.EMASK_DAMAGE, -1);
        }
    }

    [method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void RequireRelive(Vector3 pos, Vector3 dir)
    {
        NtfRelive relive = new NtfRelive();

        relive.idfrom = IdentID;
        // Position and direction both go through the same Vector3ToPostion conversion.
        relive.position = Utility.Vector3ToPostion(pos.x, pos.y, pos.z);
        relive.direction = Utility.Vector3ToPostion(dir.x, dir.y, dir.z);

        NotifyMessage(relive);
    }

    [method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void RequireEscape(List<long> ownIds, List<int> skillIndexs)
    {
        NtfEscape escape = new NtfEscape();

        // Both lists are appended in the order given, so any index correspondence between them
        // must be kept by the caller.
        escape.idfrom_list.AddRange(ownIds);
        escape.index_list.AddRange(skillIndexs);
        escape.playerID = IdentID;
        NotifyMessage(escape);
    }

    [method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void RequireBurnItem(string itemID)
    {
        // This is the only message here sent through Request rather than NotifyMessage.
        ReqAckBurnItem burn = new ReqAckBurnItem();

        burn.playerID = IdentID;
        burn.item_id = itemID;
        Request(burn);
    }

    [method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void RequireTurbo(int exhaust)
    {
        NtfTurbo turbo = new NtfTurbo();

        turbo.playerID = IdentID;
        turbo.speedUpLeave = exhaust;

        NotifyMessage(turbo);
    }

    /// <summary>
    /// 请求移动
    /// </summary>
    /// <param name="position">位置</param>
    /// <param name="rotation">旋转</param>
    /// <param name="velocity">速度</param>
    [method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void RequireMove(Vector3 position, Quaternion rotation, Vector3 velocity, float distance)
    {
        NtfPlayerMove move = new NtfPlayerMove();

        move.mover = IdentID;

        // The position goes through Vector3ToPostion before its components are copied, so the wire
        // units follow that conversion.
        Position pos = Utility.Vector3ToPostion(position.x, position.y, position.z);
        
        move.x = pos.x;
        move.y = pos.y;
        move.z = pos.z;
        // Quaternion parts are scaled by 100 and truncated toward zero, e.g. w = 0.7071 becomes
        // 70, while velocity and distance are rounded to the nearest integer.
        move.qx = (int)(rotation.x * 100);
        move.qy = (int)(rotation.y * 100);
        move.qz = (int)(rotation.z * 100);
        move.qw = (int)(rotation.w * 100);
        move.vx = Mathf.RoundToInt(velocity.x);
        move.vy = Mathf.RoundToInt(velocity.y);
        move.vz = Mathf.RoundToInt(velocity.z);
        move.distance = Mathf.RoundToInt(distance);
        move.cstime = Singleton<PlayerManager>.Instance.ServerTime;

        // The back-camera fields are reset every time so a message never carries a rotation unless
        // the condition below holds.
        move.usebackCamera = false;
        move.backCameraX = 0;
        move.backCameraY = 0;
        move.backCameraZ = 0;
        move.backCameraW = 0;

        // Only the local player using "PropHide" with the camera facing backward sends the camera
        // rotation, encoded with the same ×100 truncation.
        if (IsSelfPlayer() && SelfSkillID == "PropHide" && CameraControl.Instance.Backward)
        {
            move.usebackCamera = true;
            move.backCameraX = (int)(CameraControl.Instance.transform.rotation.x * 100);
            move.backCameraY = (int)(CameraControl.Instance.transform.rotation.y * 100);
            move.backCameraZ = (int)(CameraControl.Instance.transform.rotation.z * 100);
            move.backCameraW = (int)(CameraControl.Instance.transform.rotation.w * 100);
        }

        NotifyMessage(move);
    }

    [method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public bool NotifyMessage<M>(M message) where M : IMessage
    {
        // In PVE nothing is sent and false is returned; otherwise the BattleRoom result is passed
        // back.
        if (GameInfo.gameType == GameType.PVE)
        {
            return false;
        }

        return Singleton<BattleRoom>.Instance.NotifyMessage(message);
    }

    [method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public bool Request<M>(M message) where M : IMessage
    {
        // Same PVE rule as NotifyMessage: false with nothing sent.
        if (GameInfo.gameType == GameType.PVE)
        {
            return false;
        }

        return Singleton<BattleRoom>.Instance.Request(message);
    }

    [method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void InitProperty(PlayerBattleInfo info, AircraftConfig config, int index, bool enemy)
    {
        // The order of checks decides the type: the local player id wins, then an id equal to
        // index or an AI flag, then an id equal to -index; e.g. with index 3, id 3 is aiPlayer and
        // id -3 is npc. The initial value is overwritten in every branch.
        PlaneType type = PlaneType.self;
        long self = Singleton<PlayerManager>.Instance.PlayerID;

        if (info.id == self)
        {
            type = PlaneType.self;
        }
        else if (info.id == index || info.isAI)
        {
            type = PlaneType.aiPlayer;
        }
        else if (info.id == -index)
        {
            type = PlaneType.npc;
        }
        else
        {
            type = PlaneType.net;
        }

        InitUnit(info.name, info.id, type, info.camp, enemy);

        m_index = index;

        m_avatar = info.avatar;
        m_maxHP = info.aircraft_param.max_hp;

        // max_speed is divided by 1000 and scaled by the scene's BaseSpeed, e.g. 1200 with
        // BaseSpeed 50 gives 60.
        m_basicMaxSpeed = info.aircraft_param.max_speed / 1000f * SingletonTemplate<MySceneManager>.Instance.BaseSpeed;

        // max_speed - max_hp
        m_baseAcceleration = ((float)info.aircraft_param.max_speed - (float)info.aircraft_param.max_hp) / 10f;

        // 最大加速度
        m_maxAcceleration = 30f;

        m_maxEnergy = info.aircraft_param.boost_power;
        m_maxRollAngleOnTurn = config.MaxRollAngleOnTurn;

        // 转弯角度计算系数
        float dTheta = 30f / (1f + Mathf.Pow(m_maxRollAngleOnTurn, 2.8f) / 308700f);
        // dTheta falls as the roll angle grows: with 60 degrees, 60^2.8 ≈ 95200, so dTheta ≈ 30 /
        // 1.3085 ≈ 22.9, x ≈ 22.9 × 1.5 ≈ 34.4 and m_rotateAspect ≈ 30 / 34.4 ≈ 0.87.
        float x = dTheta * (1f + 0.5f * m_maxRollAngleOnTurn / 60f);

        // 转弯圆弧曲率
        m_rotateAspect = 30f / x;

        // The maneuverability factor y multiplies the first two angular-velocity components, x and
        // dTheta, while the third is four times the roll angle and ignores maneuverability.
        int speed = info.aircraft_param.maneuverability;

        float speedCoefficient;

        if (GameInfo.subMode == GameSubMode.ArenaMode)
        {
            speedCoefficient = 1.7f;
        }
        else
        {
            speedCoefficient = 1.1f;
        }

        // Maneuverability is a percentage; arena mode scales it by 1.7 instead of 1.1, e.g. 100
        // gives y = 1.7 or 1.1.
        float y = speed / 100f * speedCoefficient;

        // 最大旋转角速度
        m_maxRotateAngularVelocity = new Vector3(x * y, dTheta * y, m_maxRollAngleOnTurn * 4f);
        // The charging speed is one hundredth of boost_power, the same field that sets MaxEnergy.
        m_energyChargingSpeed = info.aircraft_param.boost_power / 100f;
        m_aimRange = info.aircraft_param.aim_range;

        m_aimLockTime = 1f;
        // The global relive constant is divided by 1000 before use.
        m_reliveTime = GlobalVar.Const.ReliveTime / 1000f;

        m_stability = info.aircraft_param.stability;
        m_bulletDamage = info.aircraft_param.attack;

        foreach (TalentInfo talent in info.talent_info)
        {
            m_talentLevels.Add(talent.talent_id, talent.level);
        }

        // make sure this method is invoked after initialization of attribute members.
        OnStateChanged();
    }

    [method: System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void OnStateChanged()
    {
        // A full reset of HP, shield, lead point and hit time happens only from Idle or Die, and a
        // dead aircraft is also switched to Fly; other states keep those values.
        if (GBBuKJdx46 == BattleState.Idle || GBBuKJdx46 == BattleState.Die)
        {
            if (GBBuKJdx46 == BattleState.Die)
            {
                State = BattleState.Fly;
            }

            m_beHitTime = -100f;
            m_hp = m_maxHP;
            m_shield = 0f;
            m_leadPoint = 0f;
        }

        // Speed restarts at a third of the basic maximum, e.g. 60 gives 20, set on the field
        // directly and thus bypassing the Speed clamp.
        m_currentSpeed = m_basicMaxSpeed / 3f;
        m_acceleration = 0f;
        m_overloadFactor = 1f;

        // Any running boost sound is stopped, with 0.5 passed as StopSound's second argument, so a
        // reset never leaves the boost loop playing.
        GameMain.StopSound(m_boostSoundId, 0.5f);

        m_angularVelocityTrend = Vector2.zero;
    }
}
