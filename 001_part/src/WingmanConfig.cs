/// <summary>
/// Wingman row. Script names the movement and ramming behaviour, and Enable is a long flag.
/// </summary>
public class WingmanConfig 
{
	/// <summary>
	/// ID
	/// </summary>
	public string ID;
	/// <summary>
	/// 模型路径
	/// </summary>
	public string ModelPath;
	/// <summary>
	/// 显示名称
	/// </summary>
	public string ShowName;
	/// <summary>
	/// 图标路径
	/// </summary>
	public string Icon;
	/// <summary>
	/// 简易图标路径
	/// </summary>
	public string Sign;
	/// <summary>
	/// 飞机上的僚机图标路径
	/// </summary>
	public string DarkSign;
	/// <summary>
	/// 描述信息
	/// </summary>
	public string Desc;
	/// <summary>
	/// 是否启用
	/// </summary>
	public long Enable = 0;
	/// <summary>
	/// 解锁技能
	/// </summary>
	public string Skill;
	/// <summary>
	/// 最大生命
	/// </summary>
	public long MaxHP = 0;
	/// <summary>
	/// 运动，自动撞击，分两种，一种是主动撞击，一种是被动撞击
	/// </summary>
	public string Script;

	/// <summary>
	/// Used by the table loader to create rows.
	/// </summary>
	public WingmanConfig() {}
}
