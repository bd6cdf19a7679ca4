/*
 * Shears a UI graphic horizontally by moving each vertex's x by its y times the tangent of the
 * angle; setting Angle marks the vertices dirty so the shear is rebuilt.
 */
using UnityEngine;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    [AddComponentMenu("UI/Effects/Skew")]
    public class Skew : BaseMeshEffect
    {
        [SerializeField][Range(-45, 45)] public float m_angle = 0;

        public float Angle
        {
            get { return m_angle; }
            set { m_angle = value; if (graphic != null) graphic.SetVerticesDirty(); }
        }

        public override void ModifyMesh(VertexHelper helper)
        {
            if (!IsActive())
                return;

            if (helper.currentVertCount == 0)
                return;

            List<UIVertex> vertexList = new List<UIVertex>();
            helper.GetUIVertexStream(vertexList);

            UIVertex vertex = new UIVertex();
            for (int i = 0; i < helper.currentVertCount; i++)
            {
                helper.PopulateUIVertex(ref vertex, i);
                // With m_angle 30 the tangent is about 0.577, so a vertex at y = 10 moves 5.77
                // right; negative angles lean the other way.
                vertex.position = new Vector3(vertex.position.x + vertex.position.y * Mathf.Tan(m_angle * Mathf.Deg2Rad), vertex.position.y, vertex.position.z);
                helper.SetUIVertex(vertex, i);
            }
        }
    }

}
