/// <summary>
/// One FAQ entry: title and content.
/// </summary>
public class FAQConfig 
{
	/// <summary>
	/// ID
	/// </summary>
	public string ID;
	/// <summary>
	/// 标题
	/// </summary>
	public string Title;
	/// <summary>
	/// 内容
	/// </summary>
	public string Content;

	/// <summary>
	/// Used by the table loader to create rows.
	/// </summary>
	public FAQConfig() {}
}
