/*
 * Adds a UI mesh effect that multiplies each vertex colour by a gradient, sampled at the vertex's
 * height within the mesh's own vertical extent.
 */
namespace UnityEngine.UI
{
    /// <summary>
    /// Tints the graphic's vertices with a colour gradient: vertically, the bottom edge takes the
    /// gradient's start and the top edge its end.
    /// </summary>
    [AddComponentMenu("UI/Effects/Gradient")]
    public class Gradient : BaseMeshEffect
    {
        public enum Type
        {
            Vertical,
        }

        [SerializeField]
        public Type m_type = Type.Vertical;
        [SerializeField]
        public UnityEngine.Gradient m_effectGradient = new UnityEngine.Gradient();

        public Type GradientType
        {
            get { return m_type; }
            set { m_type = value; }
        }

        public UnityEngine.Gradient EffectGradient
        {
            get { return m_effectGradient; }
            set { m_effectGradient = value; }
        }

        public override void ModifyMesh(VertexHelper helper)
        {
            if (!IsActive())
                return;
            // An empty mesh returns here, before bottom and top could be left at their starting
            // extremes.
            if (helper.currentVertCount == 0)
                return;

            UIVertex vertex = new UIVertex();
            // Starting from the opposite extremes lets the first vertex set both bounds.
            float bottom = float.MaxValue, top = float.MinValue;
            for (int i = 0; i < helper.currentVertCount; i++)
            {
                helper.PopulateUIVertex(ref vertex, i);
                bottom = Mathf.Min(bottom, vertex.position.y);
                top = Mathf.Max(top, vertex.position.y);
            }
            // A flat mesh takes the gradient's start everywhere.
            float height = top - bottom;
            for (int i = 0; i < helper.currentVertCount; i++)
            {
                helper.PopulateUIVertex(ref vertex, i);
                // For vertices spanning y from -10 to 30, the height is 40, so a vertex at y = 10
                // gets t = 0.5.
                float t = height > 0f ? (vertex.position.y - bottom) / height : 0f;
                // Multiplying keeps the vertex's own colour as a base. A white vertex takes the
                // gradient colour exactly, and a half-transparent one ends at half the gradient's
                // alpha.
                vertex.color = (Color)vertex.color * m_effectGradient.Evaluate(t);
                helper.SetUIVertex(vertex, i);
            }
        }
    }
}
