/// <summary>
/// Guide entry with a brief text and a full text.
/// </summary>
public class GuideConfig 
{
	/// <summary>
	/// ID
	/// </summary>
	public string ID;
	/// <summary>
	/// 图标
	/// </summary>
	public string Icon;
	/// <summary>
	/// 标题
	/// </summary>
	public string Title;
	/// <summary>
	/// 简短
	/// </summary>
	public string Brief;
	/// <summary>
	/// 完整版
	/// </summary>
	public string Content;

	/// <summary>
	/// Used by the table loader to create rows.
	/// </summary>
	public GuideConfig() {}
}
