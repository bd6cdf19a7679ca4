/*
 * Writes each vertex's position, normalised to the mesh bounds, into the second UV channel, so 0
 * to 1 spans the whole graphic; the VertexHelper overload also paints every vertex with
 * m_maskColor.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UnityEngine.UI
{
    [AddComponentMenu("UI/Effects/SpiritMask")]
	
    public class SpiritMask : BaseMeshEffect
    {
        public Color m_maskColor;

		public override void ModifyMesh(Mesh mesh)
		{
			if(!IsActive())
				return;
			var b = mesh.bounds;
			var vertices = mesh.vertices;
			var uv1S = new List<Vector2>();
			for(var i = 0; i < vertices.Length; i++)
			{
	            // Same mapping as the VertexHelper overload, using the mesh's own bounds.
	            uv1S.Add(new Vector2((vertices[i].x - b.min.x) / b.size.x, (vertices[i].y - b.min.y) / b.size.y));
			}
			
			mesh.SetUVs(1, uv1S);

		}
		
        public override void ModifyMesh(VertexHelper helper)
        {
            if(!IsActive())
                return;

			if(helper.currentVertCount == 0)
				return;

			// Starting at opposite infinities lets the first vertex set both bounds.
			Vector3 min = Vector3.one * float.PositiveInfinity;
			Vector3 max = Vector3.one * float.NegativeInfinity;
			List<UIVertex> vertexList = new List<UIVertex>();
			helper.GetUIVertexStream(vertexList);
			for (int i = 0; i < vertexList.Count; i++)
			{
				min = Vector3.Min(min, vertexList[i].position);
				max = Vector3.Max(max, vertexList[i].position);
			}
			
			Vector3 size = max - min;
			UIVertex vertex = new UIVertex();
			for (int i = 0; i < helper.currentVertCount; i++)
			{
				helper.PopulateUIVertex(ref vertex, i);
				// With min (0, 0) and size (100, 50), a vertex at (25, 50) gets uv1 (0.25, 1).
				vertex.uv1 = new Vector2((vertex.position.x - min.x) / size.x,(vertex.position.y - min.y) / size.y);
				vertex.color = m_maskColor;
				helper.SetUIVertex(vertex,i);
				
			}
        }
    }
}
