/// <summary>
/// Skill IDs and ID prefixes that Aircraft tests. Their texts are not in the code base; each
/// constant's name stands for its text.
/// </summary>
public static class VerifyConfig
{
	public const string hscsfaefse = "hscsfaefse";
	public const string abhssahs = "abhssahs";
	public const string aengfege = "aengfege";
	public const string bhhajsa = "bhhajsa";
	public const string vinrlw = "vinrlw";
	public const string vsjglsko = "vsjglsko";
	public const string vorgrdio = "vorgrdio";
	public const string vsuruie = "vsuruie";
	public const string kaifsaggw = "kaifsaggw";
	public const string kasefseiel = "kasefseiel";
}
