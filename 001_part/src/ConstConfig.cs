/// <summary>
/// Single row of gameplay constants. Every number is a long, so percentages and times are whole
/// numbers; the unit of each field comes from its column.
/// </summary>
public class ConstConfig 
{
	/// <summary>
	/// ID
	/// </summary>
	public string ID;
	/// <summary>
	/// 最大碰撞伤害
	/// </summary>
	public long MaxCollisionDamage = 0;
	/// <summary>
	/// 最大磨擦伤害（每秒）
	/// </summary>
	public long MaxRubbingDamage = 0;
	/// <summary>
	/// 最大与高速车辆碰撞伤害
	/// </summary>
	public long MaxCollisionVehicleDamage = 0;
	/// <summary>
	/// 最大碰撞攻击增伤
	/// </summary>
	public long MaxCollisionEnergyCharge = 0;
	/// <summary>
	/// 最大擦碰攻击增伤
	/// </summary>
	public long MaxRubbingEnergyCharge = 0;
	/// <summary>
	/// 最大与高速车辆碰撞增伤
	/// </summary>
	public long MaxCollisionVehicleEngergyCharge = 0;
	/// <summary>
	/// 死亡损失能量（百分比）
	/// </summary>
	public long DeadEnergyLose = 0;
	/// <summary>
	/// 每秒充能
	/// </summary>
	public long EnergyChargePerSecond = 0;
	/// <summary>
	/// 吃加速道具
	/// </summary>
	public long PowerUpEnergyCharge = 0;
	/// <summary>
	/// 误差
	/// </summary>
	public long PowerUpEnergyChargeDelta = 0;
	/// <summary>
	/// 击杀敌人
	/// </summary>
	public long KillingEnergyCharge = 0;
	/// <summary>
	/// 破坏道具
	/// </summary>
	public long BreakItemEnergyCharge = 0;
	/// <summary>
	/// 击杀保卫者
	/// </summary>
	public long KillKeeperEnergyCharge = 0;
	/// <summary>
	/// 逃逸技能消耗
	/// </summary>
	public long EscapeEnergyConsum = 0;
	/// <summary>
	/// 机枪望远镜技能消耗
	/// </summary>
	public long GunEnergyConsum = 0;
	/// <summary>
	/// 机枪每轮次的子弹数
	/// </summary>
	public long GunBulletsPerClip = 0;
	/// <summary>
	/// 机枪每次子弹装载所需时间
	/// </summary>
	public long GunBulletReloadTime = 0;
	/// <summary>
	/// 氮气消耗(每秒）
	/// </summary>
	public long BoostEnergyConsumPerSecond1 = 0;
	/// <summary>
	/// 1级加速能量上限
	/// </summary>
	public long BoostOverloadPercent1 = 0;
	/// <summary>
	/// 氮气消耗(每秒）
	/// </summary>
	public long BoostEnergyConsumPerSecond2 = 0;
	/// <summary>
	/// 2级加速能量上限
	/// </summary>
	public long BoostOverloadPercent2 = 0;
	/// <summary>
	/// 速度属性百分比
	/// </summary>
	public long RateSpeedMin = 0;
	/// <summary>
	/// Upper bound paired with RateSpeedMin; each Rate*Min/Rate*Max pair gives a percentage range
	/// for one stat.
	/// </summary>
	public long RateSpeedMax = 0;
	/// <summary>
	/// 加速度属性百分比
	/// </summary>
	public long RateAcceMin = 0;
	/// <summary>
	/// Upper bound of the acceleration percentage range.
	/// </summary>
	public long RateAcceMax = 0;
	/// <summary>
	/// 氮气消耗属性百分比
	/// </summary>
	public long RatePowerMin = 0;
	/// <summary>
	/// Upper bound of the boost-consumption percentage range.
	/// </summary>
	public long RatePowerMax = 0;
	/// <summary>
	/// 操控属性百分比
	/// </summary>
	public long RateManeuMin = 0;
	/// <summary>
	/// Upper bound of the handling percentage range.
	/// </summary>
	public long RateManeuMax = 0;
	/// <summary>
	/// 耐力属性百分比
	/// </summary>
	public long RateHPMin = 0;
	/// <summary>
	/// Upper bound of the HP percentage range.
	/// </summary>
	public long RateHPMax = 0;
	/// <summary>
	/// 攻击力属性百分比
	/// </summary>
	public long RateAttackMin = 0;
	/// <summary>
	/// Upper bound of the attack percentage range.
	/// </summary>
	public long RateAttackMax = 0;
	/// <summary>
	/// 加速道具刷新间隔
	/// </summary>
	public long ItemRefreshGap = 0;
	/// <summary>
	/// 每槽最大加速道具数
	/// </summary>
	public long MaxPowerUpsPerSlot = 0;
	/// <summary>
	/// 回合起始等待时间
	/// </summary>
	public long StartWaitTime = 0;
	/// <summary>
	/// 生存者回合结束等待时间
	/// </summary>
	public long FinishWaitTime = 0;
	/// <summary>
	/// 复活等待时间
	/// </summary>
	public long ReliveTime = 0;
	/// <summary>
	/// 复活无敌时间
	/// </summary>
	public long RespawnInvincibleTime = 0;
	/// <summary>
	/// 地图循环路程范围
	/// </summary>
	public long MapCycleMin = 0;
	/// <summary>
	/// Upper end of the map cycle distance range that starts at MapCycleMin.
	/// </summary>
	public long MapCycleMax = 0;
	/// <summary>
	/// 地图速度
	/// </summary>
	public long MapSpeedMin = 0;
	/// <summary>
	/// Upper end of the map speed range that starts at MapSpeedMin.
	/// </summary>
	public long MapSpeedMax = 0;
	/// <summary>
	/// 淘汰赛预热等待时间
	/// </summary>
	public long KnockoutPrewarmTime = 0;
	/// <summary>
	/// 淘汰赛单轮时间
	/// </summary>
	public long KnockoutRoundTime = 0;
	/// <summary>
	/// 竞技场默认时间
	/// </summary>
	public long ArenaDefaultTime = 0;
	/// <summary>
	/// 竞技场最少时间
	/// </summary>
	public long ArenaMinTime = 0;
	/// <summary>
	/// 竞技场最长时间
	/// </summary>
	public long ArenaMaxTime = 0;
	/// <summary>
	/// 加速环效果时间
	/// </summary>
	public long SpeedRingTime = 0;
	/// <summary>
	/// 涡轮加速道具卡效果时间
	/// </summary>
	public long SpeedTurboTime = 0;
	/// <summary>
	/// 被动加速百分比
	/// </summary>
	public long PassiveSpeedUp = 0;
	/// <summary>
	/// 被加速道具作用范围因子
	/// </summary>
	public long PowerUpDisFactor = 0;
	/// <summary>
	/// 各地图普通机型最低速度保证值
	/// </summary>
	public long BaseSpeedLow = 0;
	/// <summary>
	/// 机型速度基值
	/// </summary>
	public long BaseSpeed = 0;
	/// <summary>
	/// 机型加速度基值
	/// </summary>
	public long BaseAcceleration = 0;
	/// <summary>
	/// 生成保卫者的延时时间
	/// </summary>
	public long CreatKeeperDelayTime = 0;
	/// <summary>
	/// 保卫者重生时间
	/// </summary>
	public long KeeperReliveTime = 0;
	/// <summary>
	/// 各参战方位置朝向同步时间间隔
	/// </summary>
	public long MoveSyncInterval = 0;
	/// <summary>
	/// 受攻击者进入被攻击状态的时长
	/// </summary>
	public long NearAttackTime = 0;
	/// <summary>
	/// 非法轨迹追踪threshold(x,y,z)
	/// </summary>
	public long TrackTipMaxLongTime = 0;
	/// <summary>
	/// 进入攻速联盟的导弹最短CD
	/// </summary>
	public long AssaultModeMissleCD = 0;
	/// <summary>
	/// 救护车存粮
	/// </summary>
	public long ArmorPackValue = 0;
	/// <summary>
	/// 防弹衣效果持续时间
	/// </summary>
	public long ArmorPackDuration = 0;
	/// <summary>
	/// 账号类型名字图标路径
	/// </summary>
	public string AccountTypeLogo;
	/// <summary>
	/// 排位赛当前赛季
	/// </summary>
	public long CurrentSeasonNo = 0;
	/// <summary>
	/// 排位赛当前赛季开始时间
	/// </summary>
	public string CurrentSeasonStart;
	/// <summary>
	/// 排位赛当前赛季结束时间
	/// </summary>
	public string CurrentSeasonEnd;
	/// <summary>
	/// fightsofToday奖励
	/// </summary>
	public long FightsOfTodayAward = 0;
	/// <summary>
	/// 保卫者Boss基础血量
	/// </summary>
	public long KeeperBossHP = 0;
	/// <summary>
	/// 保卫者Boss技能CD下限
	/// </summary>
	public long KeeperSkillCDMin = 0;
	/// <summary>
	/// 保卫者Boss技能CD上限
	/// </summary>
	public long KeeperSkillCDMax = 0;
	/// <summary>
	/// 二阶段boss技能CD下限
	/// </summary>
	public long BossSkillCDMin = 0;
	/// <summary>
	/// 二阶段boss技能CD上限
	/// </summary>
	public long BossSkillCDMax = 0;
	/// <summary>
	/// 维护公告延迟关闭服务器的时间
	/// </summary>
	public long MaintainingDelayTime = 0;
	/// <summary>
	/// 单日刷分轮次最大值
	/// </summary>
	public long ScoreRoundPerDay = 0;
	/// <summary>
	/// 总积分轮次最大值
	/// </summary>
	public long ScoreRoundAccumulated = 0;
	/// <summary>
	/// Aircraft slots: the keeper's (past every player and AI), the first enemy's (plus the seat)
	/// and the local player's.
	/// </summary>
	public long MaxPlayerWithAI = 0;
	public long FirstPlayIndex = 0;
	public long AircraftMaxCount = 0;
	/// <summary>
	/// Seconds counted down once the first aircraft crosses the finish line.
	/// </summary>
	public long FinishCountDown = 0;
	/// <summary>
	/// Half size of the armour drone's bounce rectangle.
	/// </summary>
	public long ArmorDrone_LocalArmorPath_X = 0;
	public long ArmorDrone_LocalArmorPath_Y = 0;
	/// <summary>
	/// Pool sizes for bullets, bombs and missiles.
	/// </summary>
	public long BulletMaxCount = 0;
	public long BombMaxCount = 0;
	public long MissileMaxCount = 0;
	/// <summary>
	/// Skill id a missile turret fires.
	/// </summary>
	public string missleShootingFX;
	/// <summary>
	/// Name prefix of a turret's weapon points.
	/// </summary>
	public string TurretWeaponPointPrefix;
	/// <summary>
	/// Skill id whose turret kills give no energy.
	/// </summary>
	public string GameProLightningSkill;

	/// <summary>
	/// Used by the table loader; constants missing from the row stay 0.
	/// </summary>
	public ConstConfig() {}
}
