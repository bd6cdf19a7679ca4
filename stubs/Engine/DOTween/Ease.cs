// Stand-in for DOTween's DG.Tweening.Ease (the easing curves the game uses, computed with the usual formulas).
using System;

namespace DG.Tweening
{
	/// <summary>
	/// Only some of DOTween's curves exist here. Their numeric values also differ from DOTween's,
	/// whose enum starts with Unset and the Sine curves before InQuad.
	/// </summary>
	public enum Ease
	{
		Linear,
		InQuad, OutQuad, InOutQuad,
		InCubic, OutCubic, InOutCubic,
		InQuart, OutQuart,
		InExpo, OutExpo,
		InBack, OutBack,
		OutElastic,
	}

	internal static class EaseMath
	{
		const float DefaultOvershoot = 1.70158f, DefaultPeriod = 0.3f;

		/// <summary>Eased value of <paramref name="t"/> (0..1); p1 is the overshoot (Back) or amplitude (Elastic), p2 the period (Elastic).</summary>
		internal static float Evaluate(Ease ease, float t, float? p1, float? p2)
		{
			switch (ease)
			{
				case Ease.InQuad: return t * t;
				case Ease.OutQuad: return t * (2f - t);
				case Ease.InOutQuad: return t < 0.5f ? 2f * t * t : 1f - Pow(-2f * t + 2f, 2) / 2f;
				case Ease.InCubic: return t * t * t;
				case Ease.OutCubic: return 1f - Pow(1f - t, 3);
				case Ease.InOutCubic: return t < 0.5f ? 4f * t * t * t : 1f - Pow(-2f * t + 2f, 3) / 2f;
				case Ease.InQuart: return t * t * t * t;
				case Ease.OutQuart: return 1f - Pow(1f - t, 4);
				case Ease.InExpo: return t <= 0f ? 0f : MathF.Pow(2f, 10f * t - 10f);
				case Ease.OutExpo: return t >= 1f ? 1f : 1f - MathF.Pow(2f, -10f * t);
				case Ease.InBack: { float s = p1 ?? DefaultOvershoot; return t * t * ((s + 1f) * t - s); }
				case Ease.OutBack: { float s = p1 ?? DefaultOvershoot, u = t - 1f; return u * u * ((s + 1f) * u + s) + 1f; }
				case Ease.OutElastic:
				{
					if (t <= 0f) return 0f;
					if (t >= 1f) return 1f;
					float a = p1 ?? 1f, p = p2 is float v && v > 0f ? v : DefaultPeriod, shift;
					if (a < 1f) { a = 1f; shift = p / 4f; }
					else shift = p / (2f * MathF.PI) * MathF.Asin(1f / a);
					return a * MathF.Pow(2f, -10f * t) * MathF.Sin((t - shift) * (2f * MathF.PI) / p) + 1f;
				}
				default: return t;
			}
		}

		static float Pow(float x, int n) { float r = 1f; for (int i = 0; i < n; i++) r *= x; return r; }
	}
}
