/// <summary>
/// Single emoji entry with its image path.
/// </summary>
public class EmojiConfig 
{
	/// <summary>
	/// ID
	/// </summary>
	public string ID;
	/// <summary>
	/// 备注名称
	/// </summary>
	public string Name;
	/// <summary>
	/// 图片路径
	/// </summary>
	public string Icon;

	/// <summary>
	/// Used by the table loader to create rows.
	/// </summary>
	public EmojiConfig() {}
}
