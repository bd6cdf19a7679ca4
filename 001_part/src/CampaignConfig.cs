using System;

/// <summary>
/// One campaign level. Star1 to Star5 name the star conditions, and each ValueN is the threshold
/// paired with the StarN of the same number.
/// </summary>
public class CampaignConfig 
{
	/// <summary>
	/// 关卡ID
	/// </summary>
	public string ID;
	/// <summary>
	/// 配置表版本
	/// </summary>
	public string Version;
	/// <summary>
	/// 关卡组
	/// </summary>
	public string Stage;
	/// <summary>
	/// 子模式ID
	/// </summary>
	public string SubMode;
	/// <summary>
	/// 敌方队伍名
	/// </summary>
	public long EnemyTeam = 0;
	/// <summary>
	/// 我方初始技能列表
	/// </summary>
	public string SelfSkills;
	/// <summary>
	/// 敌方初始技能列表
	/// </summary>
	public string EnemySkills;
	/// <summary>
	/// 星星条件
	/// </summary>
	public string Star1;
	/// <summary>
	/// Threshold for Star1; the pairs run in lockstep up to Star5/Value5.
	/// </summary>
	public long Value1 = 0;
	public string Star2;
	public long Value2 = 0;
	public string Star3;
	public long Value3 = 0;
	public string Star4;
	public long Value4 = 0;
	public string Star5;
	public long Value5 = 0;
	/// <summary>
	/// 地图
	/// </summary>
	public string Map;
	/// <summary>
	/// 镜面
	/// </summary>
	public long Reverse = 0;
	/// <summary>
	/// 难度
	/// </summary>
	public long Difficulty = 0;
	/// <summary>
	/// 奖励金币
	/// </summary>
	public long AwardGold = 0;
	/// <summary>
	/// 奖励经验
	/// </summary>
	public long AwardExp = 0;
	/// <summary>
	/// 回合时间
	/// </summary>
	public long RoundTime = 0;

	/// <summary>
	/// Used by the table loader; star values left blank stay 0.
	/// </summary>
	public CampaignConfig() {}
}
