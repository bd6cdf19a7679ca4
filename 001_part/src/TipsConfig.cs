/// <summary>
/// Tip row grouped by Group.
/// </summary>
public class TipsConfig 
{
	/// <summary>
	/// ID
	/// </summary>
	public string ID;
	/// <summary>
	/// 组
	/// </summary>
	public string Group;
	/// <summary>
	/// 描述
	/// </summary>
	public string Desc;

	/// <summary>
	/// Used by the table loader to create rows.
	/// </summary>
	public TipsConfig() {}
}
