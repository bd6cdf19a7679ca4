// Stand-in for the engine's Material, Shader and ShaderVariantCollection: named shaders and property dictionaries that the game writes and reads back; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Global shader values sit in static dictionaries that are emptied whenever EngineHost raises
	/// OnReset, while each Material keeps its own dictionaries, which CopyPropertiesFromMaterial
	/// and CloneAsset duplicate; no property is checked against a shader.
	/// </summary>
	[System.Flags] public enum MaterialGlobalIlluminationFlags { None = 0, RealtimeEmissive = 1, BakedEmissive = 2, EmissiveIsBlack = 4 }

	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> s_shaders = new Dictionary<string, Shader>();
		static readonly Dictionary<string, int> s_ids = new Dictionary<string, int>();
		internal static readonly Dictionary<string, float> s_floats = new Dictionary<string, float>();
		internal static readonly Dictionary<string, Color> s_colors = new Dictionary<string, Color>();
		internal static readonly Dictionary<string, Matrix4x4> s_matrices = new Dictionary<string, Matrix4x4>();
		internal static readonly HashSet<string> s_keywords = new HashSet<string>();

		static Shader() { EngineHost.OnReset += () => { s_shaders.Clear(); s_floats.Clear(); s_colors.Clear(); s_matrices.Clear(); s_keywords.Clear(); }; }
		public Shader() { }

		/// <summary>The one shader of that name (made on first look-up, so equal names compare equal).</summary>
		public static Shader Find(string name)
		{
			if (name == null) return null;
			// Any name gets a shader here, whereas Unity's Shader.Find returns null for a shader
			// it does not have.
			if (!s_shaders.TryGetValue(name, out Shader s) || s == null) s_shaders[name] = s = new Shader { name = name };
			return s;
		}

		public static int PropertyToID(string name)
		{
			if (!s_ids.TryGetValue(name, out int id)) s_ids[name] = id = s_ids.Count + 1;
			return id;
		}
		static string NameOf(int id) { foreach (var kv in s_ids) if (kv.Value == id) return kv.Key; return "#" + id; }

		public static void SetGlobalFloat(string name, float value) => s_floats[name] = value;
		public static void SetGlobalFloat(int nameID, float value) => s_floats[NameOf(nameID)] = value;
		public static void SetGlobalInt(string name, int value) => s_floats[name] = value;
		public static void SetGlobalColor(string name, Color value) => s_colors[name] = value;
		public static void SetGlobalColor(int nameID, Color value) => s_colors[NameOf(nameID)] = value;
		public static void SetGlobalMatrix(string name, Matrix4x4 value) => s_matrices[name] = value;
		public static void EnableKeyword(string keyword) => s_keywords.Add(keyword);
		public static void DisableKeyword(string keyword) => s_keywords.Remove(keyword);
	}

	public class ShaderVariantCollection : Object
	{
		public ShaderVariantCollection() { }
		/// <summary>
		/// Does nothing, unlike Unity, which compiles the collection's shader variants.
		/// </summary>
		public void WarmUp() { }
	}

	public class Material : Object
	{
		readonly Dictionary<string, float> m_floats = new Dictionary<string, float>();
		readonly Dictionary<string, Color> m_colors = new Dictionary<string, Color>();
		readonly Dictionary<string, Vector4> m_vectors = new Dictionary<string, Vector4>();
		readonly Dictionary<string, Matrix4x4> m_matrices = new Dictionary<string, Matrix4x4>();
		readonly Dictionary<string, Texture> m_textures = new Dictionary<string, Texture>();
		readonly Dictionary<string, Vector2> m_offsets = new Dictionary<string, Vector2>();
		readonly Dictionary<string, Vector2> m_scales = new Dictionary<string, Vector2>();
		readonly Dictionary<string, string> m_tags = new Dictionary<string, string>();
		readonly HashSet<string> m_keywords = new HashSet<string>();

		public Material() { }
		/// <summary>A material file: one line per entry, "KEYWORD" for an enabled keyword or "_Property: path" for a texture ('#' comments).</summary>
		internal static Material Read(string file, string name)
		{
			var m = new Material { name = name };
			foreach (var raw in System.IO.File.ReadAllLines(file))
			{
				var line = raw.Trim();
				if (line.Length == 0 || line.StartsWith("#")) continue;
				int colon = line.IndexOf(':');
				if (colon < 0) m.EnableKeyword(line);
				else m.SetTexture(line.Substring(0, colon).Trim(), Resources.Load<Texture2D>(line.Substring(colon + 1).Trim()));
			}
			return m;
		}
		public Material(Shader shader) { this.shader = shader; }
		/// <summary>A copy of the source's shader and every property.</summary>
		public Material(Material source) { name = source.name; CopyPropertiesFromMaterial(source); }

		public Shader shader { get; set; }
		/// <summary>
		/// Reads back -1 until it is set, whereas Unity reports the shader's own queue for a
		/// material that has not overridden it.
		/// </summary>
		public int renderQueue { get; set; } = -1;
		public MaterialGlobalIlluminationFlags globalIlluminationFlags { get; set; } = MaterialGlobalIlluminationFlags.EmissiveIsBlack;

		public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
		public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
		public Vector2 mainTextureOffset { get => GetTextureOffset("_MainTex"); set => SetTextureOffset("_MainTex", value); }
		public Vector2 mainTextureScale { get => GetTextureScale("_MainTex"); set => SetTextureScale("_MainTex", value); }

		/// <summary>
		/// True only for properties set on this material, whereas Unity answers from the properties
		/// its shader declares.
		/// </summary>
		public bool HasProperty(string name) =>
			m_floats.ContainsKey(name) || m_colors.ContainsKey(name) || m_vectors.ContainsKey(name) || m_matrices.ContainsKey(name) || m_textures.ContainsKey(name);

		public void SetFloat(string name, float value) => m_floats[name] = value;
		public float GetFloat(string name) => m_floats.TryGetValue(name, out float v) ? v : 0f;
		public void SetInt(string name, int value) => m_floats[name] = value;
		public void SetColor(string name, Color value) => m_colors[name] = value;
		public Color GetColor(string name) => m_colors.TryGetValue(name, out Color v) ? v : default;
		public void SetVector(string name, Vector4 value) => m_vectors[name] = value;
		public void SetMatrix(string name, Matrix4x4 value) => m_matrices[name] = value;
		public void SetTexture(string name, Texture value) => m_textures[name] = value;
		/// <summary>The material of an unshipped model (made for a placeholder's renderer): a texture it is asked for and does not hold is blank, as an unshipped asset is.</summary>
		internal bool m_placeholder;
		public Texture GetTexture(string name) => m_textures.TryGetValue(name, out Texture v) ? v : m_placeholder ? m_textures[name] = new Texture2D { name = name } : null;
		public void SetTextureOffset(string name, Vector2 value) => m_offsets[name] = value;
		public Vector2 GetTextureOffset(string name) => m_offsets.TryGetValue(name, out Vector2 v) ? v : Vector2.zero;
		public void SetTextureScale(string name, Vector2 value) => m_scales[name] = value;
		public Vector2 GetTextureScale(string name) => m_scales.TryGetValue(name, out Vector2 v) ? v : Vector2.one;

		public void SetOverrideTag(string tag, string value) => m_tags[tag] = value;

		public void EnableKeyword(string keyword) => m_keywords.Add(keyword);
		public void DisableKeyword(string keyword) => m_keywords.Remove(keyword);
		public bool IsKeywordEnabled(string keyword) => m_keywords.Contains(keyword);

		public void CopyPropertiesFromMaterial(Material source)
		{
			shader = source.shader;
			m_placeholder = source.m_placeholder;
			renderQueue = source.renderQueue;
			globalIlluminationFlags = source.globalIlluminationFlags;
			Copy(source.m_floats, m_floats); Copy(source.m_colors, m_colors); Copy(source.m_vectors, m_vectors);
			Copy(source.m_matrices, m_matrices); Copy(source.m_textures, m_textures); Copy(source.m_offsets, m_offsets);
			Copy(source.m_scales, m_scales); Copy(source.m_tags, m_tags);
			m_keywords.Clear(); m_keywords.UnionWith(source.m_keywords);
		}
		/// <summary>Instantiate: a copy with its own property dictionaries.</summary>
		internal override Object CloneAsset() => new Material(this) { name = name + "(Clone)" };
		static void Copy<T>(Dictionary<string, T> from, Dictionary<string, T> to) { to.Clear(); foreach (var kv in from) to[kv.Key] = kv.Value; }
	}
}
