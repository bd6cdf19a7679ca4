// Stand-in for the UniClipboard plugin (system clipboard): keeps the text in memory and logs what is copied.
public static class UniClipboard
{
	static string s_Text = string.Empty;

	public static void SetText(string str) { s_Text = str ?? string.Empty; UnityEngine.Debug.Log("[Clipboard] " + s_Text); }

	/// <summary>Host API: the text last set.</summary>
	public static string GetText() => s_Text;
}
