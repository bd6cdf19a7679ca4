/// <summary>
/// Guide task row; Delay is in milliseconds.
/// </summary>
public class GuideTaskConfig 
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
	/// 延时毫秒
	/// </summary>
	public long Delay = 0;

	/// <summary>
	/// Used by the table loader to create rows.
	/// </summary>
	public GuideTaskConfig() {}
}
