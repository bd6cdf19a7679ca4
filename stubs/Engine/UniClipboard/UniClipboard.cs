// Stand-in for the UniClipboard plugin (system clipboard): keeps the text in memory.
public static class UniClipboard
{
	static string s_Text = string.Empty;

	public static void SetText(string str) { s_Text = str ?? string.Empty; }

	/// <summary>Host API: the text last set.</summary>
	public static string GetText() => s_Text;
}
