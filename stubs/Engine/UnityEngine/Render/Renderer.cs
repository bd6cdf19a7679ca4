// Stand-in for the engine's renderers (Renderer, MeshRenderer, TrailRenderer, LineRenderer): materials and settings held as state; nothing is drawn.
using UnityEngine.Rendering;

namespace UnityEngine
{
	public class Renderer : Component
	{
		Material[] m_shared = new Material[1];
		bool[] m_owned = new bool[1];
		int m_ownerId;   // the renderer whose copies m_owned marks (a clone made by Instantiate starts owning none)

		public bool enabled { get; set; } = true;
		public bool receiveShadows { get; set; } = true;
		public ReflectionProbeUsage reflectionProbeUsage { get; set; } = ReflectionProbeUsage.BlendProbes;
		public ShadowCastingMode shadowCastingMode { get; set; } = ShadowCastingMode.On;
		public bool useLightProbes { get; set; } = true;

		public Material sharedMaterial
		{
			get => m_shared.Length > 0 ? m_shared[0] : null;
			set { if (m_shared.Length == 0) sharedMaterials = new Material[1]; m_shared[0] = value; m_owned[0] = false; }
		}
		public Material[] sharedMaterials
		{
			get => (Material[])m_shared.Clone();
			set { m_shared = value != null ? (Material[])value.Clone() : new Material[0]; m_owned = new bool[m_shared.Length]; }
		}

		/// <summary>This renderer's own copy of the shared material (made on first use; a blank material when none is set, an unshipped model's on a placeholder).</summary>
		public Material material
		{
			get { if (m_shared.Length == 0) sharedMaterials = new Material[1]; return Own(0); }
			set { sharedMaterial = value; Claim(); m_owned[0] = true; }
		}
		public Material[] materials
		{
			get { var a = new Material[m_shared.Length]; for (int i = 0; i < a.Length; i++) a[i] = Own(i); return a; }
			set { sharedMaterials = value; Claim(); for (int i = 0; i < m_owned.Length; i++) m_owned[i] = true; }
		}
		void Claim() { if (m_ownerId != GetInstanceID()) { m_owned = new bool[m_shared.Length]; m_ownerId = GetInstanceID(); } }
		Material Own(int i)
		{
			Claim();
			if (!m_owned[i] || m_shared[i] == null)
			{
				Material src = m_shared[i];
				m_shared[i] = src != null ? new Material(src) { name = src.name + " (Instance)" } : new Material { m_placeholder = gameObject.isPlaceholder };
				m_owned[i] = true;
			}
			return m_shared[i];
		}

		/// <summary>World-space box around the mesh of this object's MeshFilter (a point at the position when there is none).</summary>
		public Bounds bounds
		{
			get
			{
				MeshFilter filter = GetComponent<MeshFilter>();
				if (filter == null || filter.sharedMesh == null) return new Bounds(transform.position, Vector3.zero);
				Bounds local = filter.sharedMesh.bounds;
				Vector3 c = local.center, e = local.extents;
				Bounds world = new Bounds(transform.TransformPoint(c - e), Vector3.zero);
				for (int i = 1; i < 8; i++)
					world.Encapsulate(transform.TransformPoint(c + new Vector3((i & 1) != 0 ? e.x : -e.x, (i & 2) != 0 ? e.y : -e.y, (i & 4) != 0 ? e.z : -e.z)));
				return world;
			}
		}
	}

	public class MeshRenderer : Renderer { }

	public class TrailRenderer : Renderer
	{
		public float time { get; set; } = 5f;
	}

	public class LineRenderer : Renderer
	{
		Vector3[] m_positions = new Vector3[0];
		public float startWidth { get; set; } = 1f;
		public float endWidth { get; set; } = 1f;
		public Color startColor { get; set; } = Color.white;
		public Color endColor { get; set; } = Color.white;
		public int positionCount
		{
			get => m_positions.Length;
			set => System.Array.Resize(ref m_positions, System.Math.Max(0, value));
		}
		public void SetVertexCount(int count) => positionCount = count;
		public void SetPosition(int index, Vector3 position) => m_positions[index] = position;
		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
		public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
	}
}
