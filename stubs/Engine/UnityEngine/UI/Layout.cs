// Stand-in for the engine UI package's layout and scroll components: CanvasScaler, AspectRatioFitter, layout groups, LayoutElement, ScrollRect. They hold their settings and lay out nothing.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class CanvasScaler : UIBehaviour
	{
		// The project's UI is laid out against a 1920x1080 reference (see the examples in Utility and MainPanel).
		public Vector2 referenceResolution { get; set; } = new Vector2(1920f, 1080f);
		public float matchWidthOrHeight { get; set; }
	}

	public class AspectRatioFitter : UIBehaviour { }

	public class ScrollRect : UIBehaviour { }

	public abstract class LayoutGroup : UIBehaviour { }

	public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
	{
		public float spacing { get; set; }
	}

	public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup { }

	public class GridLayoutGroup : LayoutGroup
	{
		public Vector2 cellSize { get; set; } = new Vector2(100f, 100f);
		public Vector2 spacing { get; set; }
	}

	public class LayoutElement : UIBehaviour
	{
		public float preferredWidth { get; set; } = -1f;
		public float preferredHeight { get; set; } = -1f;
	}
}
