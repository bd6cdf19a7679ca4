/// <summary>
/// Paint row; ColorTarget uses the same long as the aircraft table.
/// </summary>
public class PaintConfig 
{
	/// <summary>
	/// ID
	/// </summary>
	public string ID;
	/// <summary>
	/// 名称
	/// </summary>
	public string Name;
	/// <summary>
	/// 描述
	/// </summary>
	public string Desc;
	/// <summary>
	/// 图标
	/// </summary>
	public string Icon;
	/// <summary>
	/// 预制件
	/// </summary>
	public string Prefab;
	/// <summary>
	/// 尾焰
	/// </summary>
	public string Afterburner;
	/// <summary>
	/// 色彩指向
	/// </summary>
	public long ColorTarget = 0;

	/// <summary>
	/// Used by the table loader to create rows.
	/// </summary>
	public PaintConfig() {}
}
