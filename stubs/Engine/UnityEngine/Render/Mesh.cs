// Stand-in for the engine's Mesh and MeshFilter: vertex data held in arrays, bounds recomputed from the vertices; nothing is uploaded or drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Mesh : Object
	{
		Vector3[] m_vertices = new Vector3[0];
		readonly Dictionary<int, Vector2[]> m_uvs = new Dictionary<int, Vector2[]>();

		public Mesh() { }

		public Vector3[] vertices
		{
			get => (Vector3[])m_vertices.Clone();
			set
			{
				m_vertices = value != null ? (Vector3[])value.Clone() : new Vector3[0];
				if (m_vertices.Length == 0) { bounds = default; return; }
				Bounds b = new Bounds(m_vertices[0], Vector3.zero);
				foreach (Vector3 v in m_vertices) b.Encapsulate(v);
				bounds = b;
			}
		}
		public int vertexCount => m_vertices.Length;
		public Vector3[] normals { get; set; } = new Vector3[0];
		public Color[] colors { get; set; } = new Color[0];
		public int[] triangles { get; set; } = new int[0];
		public Vector2[] uv { get => GetUV(0); set => m_uvs[0] = value; }
		public Bounds bounds { get; set; }

		Vector2[] GetUV(int channel) => m_uvs.TryGetValue(channel, out Vector2[] a) && a != null ? (Vector2[])a.Clone() : new Vector2[0];
		public void SetUVs(int channel, List<Vector2> uvs) => m_uvs[channel] = uvs.ToArray();
		public void MarkDynamic() { }

		/// <summary>Each vertex normal is the normalized sum of the face normals of its triangles.</summary>
		public void RecalculateNormals()
		{
			var n = new Vector3[m_vertices.Length];
			int[] t = triangles;
			for (int i = 0; i + 2 < t.Length; i += 3)
			{
				Vector3 face = Vector3.Cross(m_vertices[t[i + 1]] - m_vertices[t[i]], m_vertices[t[i + 2]] - m_vertices[t[i]]);
				n[t[i]] += face; n[t[i + 1]] += face; n[t[i + 2]] += face;
			}
			for (int i = 0; i < n.Length; i++) n[i] = n[i].normalized;
			normals = n;
		}

		internal Mesh Copy()
		{
			var m = new Mesh { name = name + " Instance", normals = (Vector3[])normals.Clone(), colors = (Color[])colors.Clone(), triangles = (int[])triangles.Clone() };
			m.vertices = m_vertices;
			m.bounds = bounds;
			foreach (var kv in m_uvs) m.m_uvs[kv.Key] = (Vector2[])kv.Value?.Clone();
			return m;
		}
	}

	public class MeshFilter : Component
	{
		Mesh m_mesh = new Mesh();
		int m_ownerId;   // the filter that made m_mesh its own copy (a clone made by Instantiate owns none)

		/// <summary>Blank until set, so a filter on an unwritten prefab still answers bounds and vertices.</summary>
		public Mesh sharedMesh { get => m_mesh; set { m_mesh = value; m_ownerId = 0; } }

		/// <summary>This filter's own copy of the shared mesh (made on first use).</summary>
		public Mesh mesh
		{
			get
			{
				if (m_ownerId != GetInstanceID() || m_mesh == null) { m_mesh = m_mesh != null ? m_mesh.Copy() : new Mesh(); m_ownerId = GetInstanceID(); }
				return m_mesh;
			}
			set { m_mesh = value; m_ownerId = GetInstanceID(); }
		}
	}
}
