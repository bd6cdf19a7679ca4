/// <summary>
/// Language row with links to the terms of service and privacy policy.
/// </summary>
public class LanguageConfig 
{
	/// <summary>
	/// ID
	/// </summary>
	public string ID;
	/// <summary>
	/// 语言名字
	/// </summary>
	public string Name;
	/// <summary>
	/// 系统语言
	/// </summary>
	public string SystemLanguage;
	/// <summary>
	/// 服务条款
	/// </summary>
	public string TermsOfService;
	/// <summary>
	/// 隐私政策
	/// </summary>
	public string PrivacyPolicy;

	/// <summary>
	/// Used by the table loader to create rows.
	/// </summary>
	public LanguageConfig() {}
}
