// Stand-in for the engine UI package's graphics: Graphic, Text, Image (+Image.Type), RawImage. They hold their data and draw nothing.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public abstract class Graphic : UIBehaviour
	{
		Color m_Color = Color.white;

		public virtual Color color { get { return m_Color; } set { m_Color = value; } }
		public bool raycastTarget { get; set; } = true;
		public RectTransform rectTransform { get { return transform as RectTransform; } }

		public virtual void SetNativeSize() { }
		public virtual void SetAllDirty() { SetVerticesDirty(); }
		// Nothing is drawn, so there is no mesh to rebuild.
		public virtual void SetVerticesDirty() { }
		protected virtual void OnPopulateMesh(VertexHelper vh) { vh.Clear(); }
	}

	public class Text : Graphic
	{
		string m_Text = "";

		public virtual string text { get { return m_Text; } set { m_Text = value ?? ""; } }
		public Font font { get; set; }
		public int fontSize { get; set; } = 14;
		public FontStyle fontStyle { get; set; }
	}

	public class Image : Graphic
	{
		public enum Type { Simple }

		Sprite m_OverrideSprite;
		float m_FillAmount = 1f;

		public Sprite sprite { get; set; }
		/// <summary>Reads back the sprite shown: the override when set, else <see cref="sprite"/>.</summary>
		public Sprite overrideSprite { get { return m_OverrideSprite != null ? m_OverrideSprite : sprite; } set { m_OverrideSprite = value; } }
		public Type type { get; set; }
		public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }
		public int fillOrigin { get; set; }

		/// <summary>Sizes the rect to the shown sprite's pixel size.</summary>
		public override void SetNativeSize()
		{
			Sprite s = overrideSprite;
			RectTransform rt = rectTransform;
			if (s == null || rt == null) return;
			rt.sizeDelta = new Vector2(s.rect.width, s.rect.height);
		}
	}

	public class RawImage : Graphic
	{
		public Texture texture { get; set; }
	}
}
