/// <summary>
/// Medal row. Value is the goal to reach and Award is the number of diamonds granted.
/// </summary>
public class MedalConfig 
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
	/// 名称
	/// </summary>
	public string ShowName;
	/// <summary>
	/// 勋章类型
	/// </summary>
	public long MedalType = 0;
	/// <summary>
	/// 勋章描述
	/// </summary>
	public string MedalDesc;
	/// <summary>
	/// 图标路径
	/// </summary>
	public string Icon;
	/// <summary>
	/// 值
	/// </summary>
	public long Value = 0;
	/// <summary>
	/// 赠送钻石
	/// </summary>
	public long Award = 0;
	/// <summary>
	/// 是否启用
	/// </summary>
	public long Enable = 0;
	/// <summary>
	/// 备注
	/// </summary>
	public string Comment;

	/// <summary>
	/// Used by the table loader to create rows.
	/// </summary>
	public MedalConfig() {}
}
