// Stand-in for DOTween's UI module DG.Tweening.DOTweenModuleUI (fades, colours, slider values, texts, layout sizes).
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public static class DOTweenModuleUI
	{
		public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
			=> ShortcutExtensions.F(target, () => target.alpha, a => target.alpha = a, endValue, duration, false);

		public static Tweener DOFade(this Graphic target, float endValue, float duration)
			=> ShortcutExtensions.F(target, () => target.color.a, a => { var c = target.color; c.a = a; target.color = c; }, endValue, duration, false);

		public static Tweener DOColor(this Graphic target, Color endValue, float duration)
			=> ShortcutExtensions.Target(new ValueTweener<Color>(() => target.color, c => target.color = c, endValue, duration,
				(a, b, k) => new Color(a.r + (b.r - a.r) * k, a.g + (b.g - a.g) * k, a.b + (b.b - a.b) * k, a.a + (b.a - a.a) * k)), target);

		public static Tweener DOValue(this Slider target, float endValue, float duration, bool snapping = false)
			=> ShortcutExtensions.F(target, () => target.value, v => target.value = v, endValue, duration, snapping);

		/// <summary>Types <paramref name="endValue"/> over the text it had, one character after the other.</summary>
		public static Tweener DOText(this Text target, string endValue, float duration)
			=> ShortcutExtensions.Target(new ValueTweener<string>(() => target.text ?? "", s => target.text = s, endValue ?? "", duration, (a, b, k) =>
			{
				// This stub has no rich-text or scramble options and treats tags as plain
				// characters, unlike DOTween's DOText, which by default moves over rich-text tags
				// as whole units.
				int n = System.Math.Clamp((int)System.Math.Round(b.Length * k), 0, b.Length);
				return b.Substring(0, n) + (a.Length > n ? a.Substring(n) : "");
			}), target);

		public static Tweener DOPreferredSize(this LayoutElement target, Vector2 endValue, float duration, bool snapping = false)
			=> ShortcutExtensions.Target(new ValueTweener<Vector2>(() => new Vector2(target.preferredWidth, target.preferredHeight),
				v => { target.preferredWidth = snapping ? System.MathF.Round(v.x) : v.x; target.preferredHeight = snapping ? System.MathF.Round(v.y) : v.y; },
				endValue, duration, (a, b, k) => new Vector2(a.x + (b.x - a.x) * k, a.y + (b.y - a.y) * k)), target);
	}
}
