/// <summary>
/// News item. CreateTime is kept as text, not parsed into a date.
/// </summary>
public class NewsConfig 
{
	/// <summary>
	/// ID
	/// </summary>
	public string ID;
	/// <summary>
	/// 封面图片
	/// </summary>
	public string Cover;
	/// <summary>
	/// 标题
	/// </summary>
	public string Title;
	/// <summary>
	/// 简略
	/// </summary>
	public string Brief;
	/// <summary>
	/// 时间
	/// </summary>
	public string CreateTime;
	/// <summary>
	/// 内容
	/// </summary>
	public string Content;

	/// <summary>
	/// Used by the table loader to create rows.
	/// </summary>
	public NewsConfig() {}
}
