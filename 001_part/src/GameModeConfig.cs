/// <summary>
/// Game mode row. Maps is one string, so a list of maps is kept as text and split by the reader.
/// </summary>
public class GameModeConfig 
{
	/// <summary>
	/// ID
	/// </summary>
	public string ID;
	/// <summary>
	/// 模式名
	/// </summary>
	public string ModeName;
	/// <summary>
	/// 题示说明
	/// </summary>
	public string Tips;
	/// <summary>
	/// 图标
	/// </summary>
	public string Icon;
	/// <summary>
	/// SubMode是子模式分组，如果多模式都需要同样的子模式，可以复用
	/// </summary>
	public string UIGroup;
	/// <summary>
	/// 子模式ID
	/// </summary>
	public string SubMode;
	/// <summary>
	/// 最多人数
	/// </summary>
	public long MaxPlayer = 0;
	/// <summary>
	/// 需要玩家等级
	/// </summary>
	public long NeedLevel = 0;
	/// <summary>
	/// 地图列表
	/// </summary>
	public string Maps;
	/// <summary>
	/// UI面板路径
	/// </summary>
	public string UIPath;

	/// <summary>
	/// Used by the table loader to create rows.
	/// </summary>
	public GameModeConfig() {}
}
