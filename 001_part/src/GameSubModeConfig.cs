/// <summary>
/// Submode row; MultiGameEnable and Enable are long flags.
/// </summary>
public class GameSubModeConfig 
{
	/// <summary>
	/// ID
	/// </summary>
	public string ID;
	/// <summary>
	/// 子模式名
	/// </summary>
	public string ModeName;
	/// <summary>
	/// 题示说明
	/// </summary>
	public string Tips;
	/// <summary>
	/// 表示该submode可以多人游戏
	/// </summary>
	public long MultiGameEnable = 0;
	/// <summary>
	/// 图标
	/// </summary>
	public string Icon;
	/// <summary>
	/// 是否启用
	/// </summary>
	public long Enable = 0;

	/// <summary>
	/// Used by the table loader to create rows.
	/// </summary>
	public GameSubModeConfig() {}
}
