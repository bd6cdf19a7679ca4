/// <summary>
/// Rank reward row: gold, title, and the percentage band.
/// </summary>
public class RankAwardConfig 
{
	/// <summary>
	/// ID
	/// </summary>
	public string ID;
	/// <summary>
	/// 金币
	/// </summary>
	public long Gold = 0;
	/// <summary>
	/// 称号+金额
	/// </summary>
	public string Avatar;
	/// <summary>
	/// 百分比
	/// </summary>
	public long Percent = 0;

	/// <summary>
	/// Used by the table loader to create rows.
	/// </summary>
	public RankAwardConfig() {}
}
