// Stand-in for the engine's textures and sprites (Texture, Texture2D, RenderTexture, Cubemap, Sprite): sizes and pixel arrays held in memory; nothing is uploaded or drawn.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Texture2D allocates its width-by-height pixel array on first use and LoadImage drops it, so
	/// a loaded image reads back in default colours, whereas Unity decodes the data into pixels.
	/// </summary>
	public enum FilterMode { Point, Bilinear, Trilinear }
	public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, ARGBHalf = 2, Default = 7 }

	public class Texture : Object
	{
		public Texture() { }
		public int width { get; internal set; }
		public int height { get; internal set; }
		public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
	}

	public class Texture2D : Texture
	{
		Color[] m_pixels;
		byte[] m_encoded;

		public Texture2D() { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }

		Color[] Pixels => m_pixels ??= new Color[width * height];

		public Color GetPixel(int x, int y)
		{
			if (width <= 0 || height <= 0) return default;
			return Pixels[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)];
		}
		public Color[] GetPixels() => (Color[])Pixels.Clone();
		public void SetPixel(int x, int y, Color color)
		{
			if (x >= 0 && y >= 0 && x < width && y < height) Pixels[y * width + x] = color;
		}
		public void SetPixels(Color[] colors) => Array.Copy(colors, Pixels, Math.Min(colors.Length, Pixels.Length));
		public void Apply() { }

		/// <summary>Keeps the encoded bytes and takes the size from a PNG or JPEG header; the pixels stay blank (not decoded).</summary>
		public bool LoadImage(byte[] data)
		{
			if (data == null || data.Length == 0) return false;
			m_encoded = data;
			if (!ReadSize(data, out int w, out int h)) return false;
			width = w; height = h; m_pixels = null;
			return true;
		}

		static bool ReadSize(byte[] d, out int w, out int h)
		{
			w = h = 0;
			if (d.Length >= 24 && d[0] == 0x89 && d[1] == (byte)'P' && d[2] == (byte)'N' && d[3] == (byte)'G')
			{
				w = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19];
				h = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
				return true;
			}
			if (d.Length >= 4 && d[0] == 0xFF && d[1] == 0xD8)
			{
				int i = 2;
				while (i + 9 < d.Length && d[i] == 0xFF)
				{
					byte marker = d[i + 1];
					int len = (d[i + 2] << 8) | d[i + 3];
					if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
					{
						h = (d[i + 5] << 8) | d[i + 6];
						w = (d[i + 7] << 8) | d[i + 8];
						return true;
					}
					i += 2 + len;
				}
			}
			return false;
		}
	}

	public class Cubemap : Texture
	{
		public Cubemap() { }
	}

	public class RenderTexture : Texture
	{
		public RenderTexture() { }
		public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default) { }
		public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
		{
			this.width = width; this.height = height; this.depth = depth; this.format = format;
		}
		public int depth { get; set; }
		public RenderTextureFormat format { get; set; }
		public int antiAliasing { get; set; } = 1;
		/// <summary>
		/// Reports success without allocating anything, whereas Unity creates the GPU texture
		/// first.
		/// </summary>
		public bool Create() => true;
		public void DiscardContents() { }
		public void Release() { }
	}

	public class Sprite : Object
	{
		public Sprite() { }
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }

		/// <summary>A sprite over <paramref name="rect"/> of the texture (the pivot is not kept).</summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) =>
			new Sprite { texture = texture, rect = rect, name = texture != null ? texture.name : "" };
	}
}
