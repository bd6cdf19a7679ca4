/// <summary>
/// Per-channel settings: resource and update domains, platform and starting language.
/// </summary>
public class ChannelConfig 
{
	/// <summary>
	/// ID
	/// </summary>
	public string ID;
	/// <summary>
	/// 主资源域名
	/// </summary>
	public string Domain;
	/// <summary>
	/// 升级域名
	/// </summary>
	public string UpdateDomain;
	/// <summary>
	/// 平台
	/// </summary>
	public string Market;
	/// <summary>
	/// 初始语言
	/// </summary>
	public string DefaultLanguage;

	/// <summary>
	/// Used by the table loader to create rows.
	/// </summary>
	public ChannelConfig() {}
}
