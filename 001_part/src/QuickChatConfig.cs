/// <summary>
/// Quick chat line.
/// </summary>
public class QuickChatConfig 
{
	/// <summary>
	/// ID
	/// </summary>
	public string ID;
	/// <summary>
	/// 描述
	/// </summary>
	public string Desc;

	/// <summary>
	/// Used by the table loader to create rows.
	/// </summary>
	public QuickChatConfig() {}
}
