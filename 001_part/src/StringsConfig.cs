/// <summary>
/// Localised text row keyed by ID, with Chinese and English columns.
/// </summary>
public class StringsConfig 
{
	/// <summary>
	/// Key
	/// </summary>
	public string ID;
	/// <summary>
	/// 中文
	/// </summary>
	public string Chinese;
	/// <summary>
	/// 英文
	/// </summary>
	public string English;

	/// <summary>
	/// Used by the table loader to create rows.
	/// </summary>
	public StringsConfig() {}
}
