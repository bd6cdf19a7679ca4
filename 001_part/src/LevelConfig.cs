/// <summary>
/// Level row. Exp is the total for the level and UpExp is what is needed to reach the next one.
/// </summary>
public class LevelConfig 
{
	/// <summary>
	/// ID
	/// </summary>
	public string ID;
	/// <summary>
	/// 当前等级总经验
	/// </summary>
	public long Exp = 0;
	/// <summary>
	/// 升级所需经验
	/// </summary>
	public long UpExp = 0;
	/// <summary>
	/// 升级奖励
	/// </summary>
	public string Award;

	/// <summary>
	/// Used by the table loader to create rows.
	/// </summary>
	public LevelConfig() {}
}
