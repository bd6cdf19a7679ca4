/// <summary>
/// Sound table mapping each game event to a sound name. Boost1, Boost2 and SpeedUp are three
/// separate fields that share one label.
/// </summary>
public class SoundConfig 
{
	/// <summary>
	/// ID
	/// </summary>
	public string ID;
	/// <summary>
	/// 升级
	/// </summary>
	public string LevelUp;
	/// <summary>
	/// 胜利
	/// </summary>
	public string Win;
	/// <summary>
	/// 失败
	/// </summary>
	public string Lose;
	/// <summary>
	/// 排名
	/// </summary>
	public string Rank;
	/// <summary>
	/// 钻石
	/// </summary>
	public string Diamond;
	/// <summary>
	/// 金币
	/// </summary>
	public string Coin;
	/// <summary>
	/// 结算清点气泡飞入
	/// </summary>
	public string Intro;
	/// <summary>
	/// 结算清点钻石类型变化声音
	/// </summary>
	public string Inside;
	/// <summary>
	/// 开场出现
	/// </summary>
	public string Appear;
	/// <summary>
	/// 保卫者撤离
	/// </summary>
	public string Disappear;
	/// <summary>
	/// 触碰屏幕，倒3秒之后的声音
	/// </summary>
	public string TouchScreen;
	/// <summary>
	/// 瞄准成功
	/// </summary>
	public string AimLocked;
	/// <summary>
	/// 拾取开火
	/// </summary>
	public string PowerUp;
	/// <summary>
	/// 拾取释放
	/// </summary>
	public string PowerUpBurn;
	/// <summary>
	/// 拾取加速
	/// </summary>
	public string SpeedUp;
	/// <summary>
	/// 拾取加速
	/// </summary>
	public string Boost1;
	/// <summary>
	/// 拾取加速
	/// </summary>
	public string Boost2;
	/// <summary>
	/// 死亡
	/// </summary>
	public string Dead;
	/// <summary>
	/// 被锁
	/// </summary>
	public string TrackAlarm;
	/// <summary>
	/// 规避成功
	/// </summary>
	public string TrackAlarmOver;
	/// <summary>
	/// 减速吃充能道具
	/// </summary>
	public string EnergyCharge;
	/// <summary>
	/// 释放技能套中己方护盾
	/// </summary>
	public string ShieldBroken;
	/// <summary>
	/// 炸死敌方车辆
	/// </summary>
	public string Killing;
	/// <summary>
	/// 5
	/// </summary>
	public string CountDown0;
	/// <summary>
	/// 4
	/// </summary>
	public string CountDown1;
	/// <summary>
	/// The remaining countdown steps, following CountDown0 and CountDown1.
	/// </summary>
	public string CountDown2;
	public string CountDown3;
	/// <summary>
	/// 敌人进入瞄准范围
	/// </summary>
	public string CrossGuideCircle;
	/// <summary>
	/// 获得积分
	/// </summary>
	public string BattleStarGet;
	/// <summary>
	/// 体力不足
	/// </summary>
	public string StarLow;
	/// <summary>
	/// 体力充足
	/// </summary>
	public string StarHigh;
	/// <summary>
	/// 淘汰赛提示最后一轮死亡自动变回机甲
	/// </summary>
	public string KnockoutWarning;
	/// <summary>
	/// 僚机返航修复
	/// </summary>
	public string Wingman_Repair;
	/// <summary>
	/// 翻滚音效
	/// </summary>
	public string BarrelRoll;
	/// <summary>
	/// 飞机碰撞，不损血
	/// </summary>
	public string Aircraft_Collision;
	/// <summary>
	/// 皮肤购买
	/// </summary>
	public string BuySkin;
	/// <summary>
	/// 打开宝箱
	/// </summary>
	public string OpenBox;

	/// <summary>
	/// Used by the table loader to create rows.
	/// </summary>
	public SoundConfig() {}
}
