// Stand-in for the engine's UnityEngine.Gradient, GradientColorKey and GradientAlphaKey (colour ramp over 0..1).
namespace UnityEngine
{
	public struct GradientColorKey
	{
		public Color color;
		public float time;

		public GradientColorKey(Color col, float time) { color = col; this.time = time; }
	}

	public struct GradientAlphaKey
	{
		public float alpha;
		public float time;

		public GradientAlphaKey(float alpha, float time) { this.alpha = alpha; this.time = time; }
	}

	[System.Serializable]
	public class Gradient
	{
		GradientColorKey[] m_ColorKeys = { new GradientColorKey(Color.white, 0f), new GradientColorKey(Color.white, 1f) };
		GradientAlphaKey[] m_AlphaKeys = { new GradientAlphaKey(1f, 0f), new GradientAlphaKey(1f, 1f) };

		public GradientColorKey[] colorKeys
		{
			get => (GradientColorKey[])m_ColorKeys.Clone();
			set { m_ColorKeys = (GradientColorKey[])value.Clone(); System.Array.Sort(m_ColorKeys, (a, b) => a.time.CompareTo(b.time)); }
		}

		public GradientAlphaKey[] alphaKeys
		{
			get => (GradientAlphaKey[])m_AlphaKeys.Clone();
			set { m_AlphaKeys = (GradientAlphaKey[])value.Clone(); System.Array.Sort(m_AlphaKeys, (a, b) => a.time.CompareTo(b.time)); }
		}

		public Color Evaluate(float time)
		{
			Color c = Color.white;
			int n = m_ColorKeys.Length;
			if (n > 0)
			{
				if (time <= m_ColorKeys[0].time) c = m_ColorKeys[0].color;
				else if (time >= m_ColorKeys[n - 1].time) c = m_ColorKeys[n - 1].color;
				else
				{
					int i = 0;
					while (time > m_ColorKeys[i + 1].time) i++;
					var k0 = m_ColorKeys[i]; var k1 = m_ColorKeys[i + 1];
					// Always blends between neighbouring keys; Unity's Gradient also offers a
					// Fixed mode that steps from key to key, which this stub lacks.
					c = Color.LerpUnclamped(k0.color, k1.color, k1.time > k0.time ? (time - k0.time) / (k1.time - k0.time) : 1f);
				}
			}
			float a = 1f;
			int m = m_AlphaKeys.Length;
			if (m > 0)
			{
				if (time <= m_AlphaKeys[0].time) a = m_AlphaKeys[0].alpha;
				else if (time >= m_AlphaKeys[m - 1].time) a = m_AlphaKeys[m - 1].alpha;
				else
				{
					int i = 0;
					while (time > m_AlphaKeys[i + 1].time) i++;
					var k0 = m_AlphaKeys[i]; var k1 = m_AlphaKeys[i + 1];
					a = Mathf.Lerp(k0.alpha, k1.alpha, k1.time > k0.time ? (time - k0.time) / (k1.time - k0.time) : 1f);
				}
			}
			c.a = a;
			return c;
		}
	}
}
