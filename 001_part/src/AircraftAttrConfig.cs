/// <summary>
/// Per-aircraft stat row. UpgradeItem and UpgradeItemNum are strings, so the material list and its
/// counts are kept as text and must be split by whoever reads them.
/// </summary>
public class AircraftAttrConfig 
{
	/// <summary>
	/// ID
	/// </summary>
	public string ID;
	/// <summary>
	/// 最大HP
	/// </summary>
	public long MaxHP = 0;
	/// <summary>
	/// 最大速度
	/// </summary>
	public long MaxSpeed = 0;
	/// <summary>
	/// 最大加速度
	/// </summary>
	public long MaxAcceleration = 0;
	/// <summary>
	/// 机动性
	/// </summary>
	public long Maneuverability = 0;
	/// <summary>
	/// 攻速
	/// </summary>
	public long AttackSpeed = 0;
	/// <summary>
	/// 氮气使用
	/// </summary>
	public long BoostUse = 0;
	/// <summary>
	/// 瞄准距离
	/// </summary>
	public long AimRange = 0;
	/// <summary>
	/// 瞄准时间
	/// </summary>
	public long AimLockTime = 0;
	/// <summary>
	/// 装备士气能量范围
	/// </summary>
	public long BoostPower = 0;
	/// <summary>
	/// 稳定性
	/// </summary>
	public long Stability = 0;
	/// <summary>
	/// 攻击
	/// </summary>
	public long Attack = 0;
	/// <summary>
	/// 升级材料
	/// </summary>
	public string UpgradeItem;
	/// <summary>
	/// 升级材料数量
	/// </summary>
	public string UpgradeItemNum;
	/// <summary>
	/// 升级金币
	/// </summary>
	public long UpgradeGold = 0;
	/// <summary>
	/// 升级钻石
	/// </summary>
	public long UpgradeDiamond = 0;

	/// <summary>
	/// Parameterless constructor used by the table loader; stats left out of a row stay 0.
	/// </summary>
	public AircraftAttrConfig() {}
}
