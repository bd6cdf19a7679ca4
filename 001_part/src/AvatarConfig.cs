/// <summary>
/// One row of the avatar table; Default is a long used as a flag.
/// </summary>
public class AvatarConfig 
{
	/// <summary>
	/// ID
	/// </summary>
	public string ID;
	/// <summary>
	/// 图标路径
	/// </summary>
	public string IcoPath;
	/// <summary>
	/// Default
	/// </summary>
	public long Default = 0;

	/// <summary>
	/// Used by the table loader to create rows.
	/// </summary>
	public AvatarConfig() {}
}
