/// <summary>
/// Skill row. Flags such as Upgradable and Breakable are longs; times are in milliseconds and
/// ranges in metres, as the field notes say.
/// </summary>
public class SkillConfig 
{
	/// <summary>
	/// ID
	/// </summary>
	public string ID;
	/// <summary>
	/// 名称
	/// </summary>
	public string Name;
	/// <summary>
	/// 描述
	/// </summary>
	public string Desc;
	/// <summary>
	/// 可升级
	/// </summary>
	public long Upgradable = 0;
	/// <summary>
	/// 效果可破
	/// </summary>
	public long Breakable = 0;
	/// <summary>
	/// 攻击后自破
	/// </summary>
	public long DestroyOnAttack = 0;
	/// <summary>
	/// 可逃脱
	/// </summary>
	public long Escapable = 0;
	/// <summary>
	/// 自身充能（CD毫秒）
	/// </summary>
	public long EnergyCharge = 0;
	/// <summary>
	/// 对方扣能
	/// </summary>
	public long TargetEnergyLose = 0;
	/// <summary>
	/// 攻击伤害
	/// </summary>
	public long Damage = 0;
	/// <summary>
	/// Random spread applied to Damage.
	/// </summary>
	public long DamageDelta = 0;
	/// <summary>
	/// 攻击范围（m）
	/// </summary>
	public long AttackRange = 0;
	/// <summary>
	/// 圆形伤害半径（m）
	/// </summary>
	public long DamageRadius = 0;
	/// <summary>
	/// Random spread applied to DamageRadius.
	/// </summary>
	public long DamageRadiusDelta = 0;
	/// <summary>
	/// 攻击夹角（度）
	/// </summary>
	public long DamageAngle = 0;
	/// <summary>
	/// 攻击间隔（毫秒）
	/// </summary>
	public long DamageInterval = 0;
	/// <summary>
	/// 速度（m/s)
	/// </summary>
	public long MoveSpeed = 0;
	/// <summary>
	/// 起效时间（毫秒）
	/// </summary>
	public long BeginTime = 0;
	/// <summary>
	/// 持续时间
	/// </summary>
	public long Duration = 0;
	/// <summary>
	/// Random spread applied to Duration.
	/// </summary>
	public long DurationDelta = 0;
	/// <summary>
	/// 结束动画时间
	/// </summary>
	public long EndTime = 0;
	/// <summary>
	/// 冷却CD
	/// </summary>
	public long CD = 0;
	/// <summary>
	/// 技能消耗有效值
	/// </summary>
	public long Consume = 0;
	/// <summary>
	/// 脚本类名
	/// </summary>
	public string Script;
	/// <summary>
	/// 图标
	/// </summary>
	public string Icon;
	/// <summary>
	/// UI图标
	/// </summary>
	public string IconUI;
	/// <summary>
	/// 小图标
	/// </summary>
	public string MiniIcon;
	/// <summary>
	/// 本机受击动画
	/// </summary>
	public long HitMotion = 0;
	/// <summary>
	/// 本机受击镜头动画
	/// </summary>
	public long HitCamMotion = 0;
	/// <summary>
	/// 出生点
	/// </summary>
	public long SpawnPoint = 0;
	/// <summary>
	/// 是否为子技能
	/// </summary>
	public long IsChild = 0;
	/// <summary>
	/// 预置体
	/// </summary>
	public string Prefab;
	/// <summary>
	/// 自动瞄准环
	/// </summary>
	public long SightBead = 0;
	/// <summary>
	/// 音效
	/// </summary>
	public string StartAudio;
	/// <summary>
	/// Sounds for the middle, end and hit phases, next to StartAudio.
	/// </summary>
	public string MiddleAudio;
	public string EndAudio;
	public string HitAudio;
	/// <summary>
	/// 血量
	/// </summary>
	public long MaxHP = 0;
	/// <summary>
	/// Delay before firing, in milliseconds.
	/// </summary>
	public long DelayFire = 0;

	/// <summary>
	/// Used by the table loader; numeric values left blank stay 0.
	/// </summary>
	public SkillConfig() {}
}
