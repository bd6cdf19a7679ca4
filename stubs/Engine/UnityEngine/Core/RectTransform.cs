// Stand-in for the engine's RectTransform: anchors, pivot and size over Transform; rect computed from the parent's rect.
namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        public enum Axis { Horizontal = 0, Vertical = 1 }

        internal Vector2 m_anchorMin = new Vector2(0.5f, 0.5f), m_anchorMax = new Vector2(0.5f, 0.5f);
        internal Vector2 m_sizeDelta = new Vector2(100f, 100f), m_pivot = new Vector2(0.5f, 0.5f);

        internal RectTransform() { }

        public Vector2 anchorMin { get => m_anchorMin; set { var a = anchoredPosition; m_anchorMin = value; anchoredPosition = a; } }
        public Vector2 anchorMax { get => m_anchorMax; set { var a = anchoredPosition; m_anchorMax = value; anchoredPosition = a; } }
        public Vector2 sizeDelta { get => m_sizeDelta; set { var a = anchoredPosition; m_sizeDelta = value; anchoredPosition = a; } }
        public Vector2 pivot { get => m_pivot; set { var a = anchoredPosition; m_pivot = value; anchoredPosition = a; } }

        /// <summary>The parent's rect in the parent's local space; for a top-level rect the screen in pixels (as an overlay canvas).</summary>
        Rect ParentRect => m_parent is RectTransform p ? p.rect : new Rect(0f, 0f, Screen.width, Screen.height);
        Vector2 Size
        {
            get
            {
                var pr = ParentRect;
                return new Vector2(pr.width * (m_anchorMax.x - m_anchorMin.x) + m_sizeDelta.x, pr.height * (m_anchorMax.y - m_anchorMin.y) + m_sizeDelta.y);
            }
        }
        Vector2 AnchorReference
        {
            get
            {
                var pr = ParentRect;
                return new Vector2(pr.x + pr.width * (m_anchorMin.x + (m_anchorMax.x - m_anchorMin.x) * m_pivot.x),
                                   pr.y + pr.height * (m_anchorMin.y + (m_anchorMax.y - m_anchorMin.y) * m_pivot.y));
            }
        }

        public Rect rect { get { var s = Size; return new Rect(-m_pivot.x * s.x, -m_pivot.y * s.y, s.x, s.y); } }
        public Vector2 anchoredPosition
        {
            get { var r = AnchorReference; return new Vector2(m_localPosition.x - r.x, m_localPosition.y - r.y); }
            set { var r = AnchorReference; m_localPosition = new Vector3(r.x + value.x, r.y + value.y, m_localPosition.z); }
        }
        public Vector2 offsetMin
        {
            get => anchoredPosition - new Vector2(m_sizeDelta.x * m_pivot.x, m_sizeDelta.y * m_pivot.y);
            set
            {
                var o = value - offsetMin;
                var a = anchoredPosition;
                m_sizeDelta -= o;
                anchoredPosition = a + new Vector2(o.x * (1f - m_pivot.x), o.y * (1f - m_pivot.y));
            }
        }
        public Vector2 offsetMax
        {
            get => anchoredPosition + new Vector2(m_sizeDelta.x * (1f - m_pivot.x), m_sizeDelta.y * (1f - m_pivot.y));
            set
            {
                var o = value - offsetMax;
                var a = anchoredPosition;
                m_sizeDelta += o;
                anchoredPosition = a + new Vector2(o.x * m_pivot.x, o.y * m_pivot.y);
            }
        }

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            var pr = ParentRect;
            var s = m_sizeDelta;
            if (axis == Axis.Horizontal) s.x = size - pr.width * (m_anchorMax.x - m_anchorMin.x);
            else s.y = size - pr.height * (m_anchorMax.y - m_anchorMin.y);
            sizeDelta = s;
        }

        /// <summary>
        /// An array with fewer than four elements throws here; Unity instead logs an error and
        /// returns.
        /// </summary>
        public void GetLocalCorners(Vector3[] fourCornersArray)
        {
            var r = rect;
            fourCornersArray[0] = new Vector3(r.x, r.y, 0f);
            fourCornersArray[1] = new Vector3(r.x, r.y + r.height, 0f);
            fourCornersArray[2] = new Vector3(r.x + r.width, r.y + r.height, 0f);
            fourCornersArray[3] = new Vector3(r.x + r.width, r.y, 0f);
        }
        public void GetWorldCorners(Vector3[] fourCornersArray)
        {
            GetLocalCorners(fourCornersArray);
            for (int i = 0; i < 4; i++) fourCornersArray[i] = TransformPoint(fourCornersArray[i]);
        }

        /// <summary>Anchored to fill the parent, position kept (placeholder scene roots are screen-sized, as a canvas is).</summary>
        internal void Stretch()
        {
            m_anchorMin = new Vector2(0f, 0f); m_anchorMax = new Vector2(1f, 1f); m_sizeDelta = new Vector2(0f, 0f);
        }

        internal void CopyRectFrom(RectTransform o)
        {
            m_anchorMin = o.m_anchorMin; m_anchorMax = o.m_anchorMax; m_sizeDelta = o.m_sizeDelta; m_pivot = o.m_pivot;
        }
    }
}
