// Stand-in for the engine UI package's mesh modification: UIVertex, VertexHelper, BaseMeshEffect, Outline.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	public struct UIVertex
	{
		public Vector3 position;
		public Color32 color;
		public Vector2 uv0;
		public Vector2 uv1;
	}
}

namespace UnityEngine.UI
{
	/// <summary>A UI mesh under construction: vertices (position, colour, uv0, uv1) and a triangle index list.</summary>
	public class VertexHelper
	{
		readonly List<UIVertex> m_Verts = new List<UIVertex>();
		readonly List<int> m_Indices = new List<int>();

		public int currentVertCount { get { return m_Verts.Count; } }

		public void Clear() { m_Verts.Clear(); m_Indices.Clear(); }
		public void PopulateUIVertex(ref UIVertex vertex, int i) { vertex = m_Verts[i]; }
		public void SetUIVertex(UIVertex vertex, int i) { m_Verts[i] = vertex; }
		public void AddVert(Vector3 position, Color32 color, Vector2 uv0) { m_Verts.Add(new UIVertex { position = position, color = color, uv0 = uv0 }); }
		public void AddTriangle(int idx0, int idx1, int idx2) { m_Indices.Add(idx0); m_Indices.Add(idx1); m_Indices.Add(idx2); }

		/// <summary>Fills the list with one vertex per triangle corner, in index order.</summary>
		public void GetUIVertexStream(List<UIVertex> stream)
		{
			stream.Clear();
			foreach (int i in m_Indices) stream.Add(m_Verts[i]);
		}
	}

	public abstract class BaseMeshEffect : UIBehaviour
	{
		protected Graphic graphic => GetComponent<Graphic>();
		public abstract void ModifyMesh(VertexHelper vh);
		public virtual void ModifyMesh(Mesh mesh) { }
	}

	public class Outline : BaseMeshEffect
	{
		// Nothing is drawn, so there is no outline to add.
		public override void ModifyMesh(VertexHelper vh) { }
	}
}
