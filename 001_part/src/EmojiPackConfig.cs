/// <summary>
/// Emoji pack entry with name, description and icon.
/// </summary>
public class EmojiPackConfig 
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
	/// Used by the table loader to create rows.
	/// </summary>
	public EmojiPackConfig() {}
}
