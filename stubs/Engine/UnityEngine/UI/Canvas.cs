// Stand-in for the engine's Canvas, CanvasGroup, Font, FontStyle and TextMesh (namespace UnityEngine): state holders that draw nothing.
namespace UnityEngine
{
	public class Canvas : Behaviour { }

	public class CanvasGroup : Behaviour
	{
		public float alpha { get; set; } = 1f;
		/// <summary>When false on an enabled group, UIHost.Click reaches nothing below it.</summary>
		public bool blocksRaycasts { get; set; } = true;
	}

	public class Font : Object { }

	public enum FontStyle { Normal }

	public class TextMesh : Component
	{
		string m_Text = "";

		public string text { get { return m_Text; } set { m_Text = value ?? ""; } }
		public Font font { get; set; }
		public int fontSize { get; set; }
		public FontStyle fontStyle { get; set; }
	}
}
