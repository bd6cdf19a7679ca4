// Stand-in for the engine's immediate-mode GUI (GUI, GUILayout, GUIStyle, GUIContent): headless, it shows nothing and no button is ever pressed.
namespace UnityEngine
{
	public class GUIContent
	{
		public GUIContent(string text) { this.text = text; }
		public string text { get; set; }
	}

	public class GUIStyle
	{
		public Font font { get; set; }
		public int fontSize { get; set; }
		public FontStyle fontStyle { get; set; }

		/// <summary>Estimated size of the text on one line: half the font size per narrow character, the full size per wide (CJK) one, one font size high; size 0 means 13.</summary>
		public Vector2 CalcSize(GUIContent content)
		{
			float size = fontSize > 0 ? fontSize : 13f, width = 0f;
			foreach (char c in content.text ?? "") width += c >= '\u2E80' ? size : size * 0.5f;
			return new Vector2(width, size);
		}
	}

	public class GUI
	{
		public static bool Button(Rect position, string text) { return false; }
		public static void Label(Rect position, string text) { }
	}

	public class GUILayout
	{
		public static void Label(string text) { }
	}
}
