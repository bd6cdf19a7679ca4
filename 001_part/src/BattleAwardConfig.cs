/// <summary>
/// Reward row given after a battle; all amounts default to 0 when a column is empty.
/// </summary>
public class BattleAwardConfig 
{
	/// <summary>
	/// ID
	/// </summary>
	public string ID;
	/// <summary>
	/// 名字
	/// </summary>
	public string Name;
	/// <summary>
	/// 图标
	/// </summary>
	public string Icon;
	/// <summary>
	/// 金币或钻石
	/// </summary>
	public long Gold = 0;
	/// <summary>
	/// 玩家经验
	/// </summary>
	public long Exp = 0;
	/// <summary>
	/// 对局分数
	/// </summary>
	public long ScoreInMatch = 0;
	/// <summary>
	/// 玩家积分
	/// </summary>
	public long Score = 0;

	/// <summary>
	/// Used by the table loader to create rows.
	/// </summary>
	public BattleAwardConfig() {}
}
