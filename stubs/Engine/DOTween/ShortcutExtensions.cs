// Stand-in for DOTween's DG.Tweening.ShortcutExtensions (Transform tweens, DOKill/DORestart by target).
using System;
using UnityEngine;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
			=> V3(target, () => target.position, v => target.position = v, endValue, duration, snapping);

		public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
			=> F(target, () => target.position.x, x => { var p = target.position; p.x = x; target.position = p; }, endValue, duration, snapping);

		public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
			=> F(target, () => target.position.y, y => { var p = target.position; p.y = y; target.position = p; }, endValue, duration, snapping);

		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
			=> V3(target, () => target.localPosition, v => target.localPosition = v, endValue, duration, snapping);

		public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
			=> F(target, () => target.localPosition.x, x => { var p = target.localPosition; p.x = x; target.localPosition = p; }, endValue, duration, snapping);

		public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
			=> F(target, () => target.localPosition.y, y => { var p = target.localPosition; p.y = y; target.localPosition = p; }, endValue, duration, snapping);

		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
			=> V3(target, () => target.localScale, v => target.localScale = v, endValue, duration, false);

		public static Tweener DOScale(this Transform target, float endValue, float duration)
			=> target.DOScale(new Vector3(endValue, endValue, endValue), duration);

		/// <summary>Turns the world euler angles to <paramref name="endValue"/>, each axis the short way round.</summary>
		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
			=> Rotate(target, () => target.eulerAngles, v => target.eulerAngles = v, endValue, duration);

		public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
			=> Rotate(target, () => target.localEulerAngles, v => target.localEulerAngles = v, endValue, duration);

		/// <summary>Turns the transform to look at <paramref name="towards"/> (from where it is when the tween starts).</summary>
		public static Tweener DOLookAt(this Transform target, Vector3 towards, float duration, AxisConstraint axisConstraint = AxisConstraint.None, Vector3? up = null)
			=> Target(new ValueTweener<Quaternion>(() => target.rotation, q => target.rotation = q, Quaternion.identity, duration,
				(a, b, k) => Quaternion.Slerp(a, b, k), (start, _) => Quaternion.LookRotation(towards - target.position, up ?? Vector3.up)), target);

		public static Tweener DOShakePosition(this Transform target, float duration, float strength = 1f, int vibrato = 10, float randomness = 90f, bool snapping = false, bool fadeOut = true)
			=> target.DOShakePosition(duration, new Vector3(strength, strength, strength), vibrato, randomness, snapping, fadeOut);

		/// <summary>Shakes the world position around where it was, <paramref name="vibrato"/> new random offsets a second, back in place at the end.</summary>
		public static Tweener DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90f, bool snapping = false, bool fadeOut = true)
		{
			int seed = Environment.TickCount;
			Vector3 Shake(Vector3 origin, Vector3 _, float k)
			{
				if (k >= 1f) return origin;
				// The randomness argument is never read in this stub, so each axis offset is a
				// uniform value within ±strength, while DOTween uses randomness to vary the shake
				// direction.
				var rnd = new System.Random(seed + (int)(k * duration * Math.Max(vibrato, 1)));
				float f = fadeOut ? 1f - k : 1f;
				var v = origin + new Vector3(strength.x * Sign(rnd), strength.y * Sign(rnd), strength.z * Sign(rnd)) * f;
				return snapping ? Round(v) : v;
			}
			return Target(new ValueTweener<Vector3>(() => target.position, v => target.position = v, Vector3.zero, duration, Shake), target).SetEase(Ease.Linear);
		}

		public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);

		public static int DORestart(this Component target, bool includeDelay = false) => DOTween.Restart(target, includeDelay);

		internal static T Target<T>(T t, object target) where T : Tween { t.target = target; return t; }

		internal static Tweener F(object target, Func<float> get, Action<float> set, float end, float duration, bool snapping)
			=> Target(new ValueTweener<float>(get, snapping ? v => set(MathF.Round(v)) : set, end, duration, DOTween.Lerp), target);

		internal static Tweener V3(object target, Func<Vector3> get, Action<Vector3> set, Vector3 end, float duration, bool snapping)
			=> Target(new ValueTweener<Vector3>(get, snapping ? v => set(Round(v)) : set, end, duration, (a, b, k) => a + (b - a) * k), target);

		static Tweener Rotate(Transform target, Func<Vector3> get, Action<Vector3> set, Vector3 end, float duration)
			=> Target(new ValueTweener<Vector3>(get, set, end, duration, (a, b, k) => a + (b - a) * k,
				(a, b) => new Vector3(a.x + DeltaAngle(a.x, b.x), a.y + DeltaAngle(a.y, b.y), a.z + DeltaAngle(a.z, b.z))), target);

		static float DeltaAngle(float from, float to) { float d = (to - from) % 360f; return d > 180f ? d - 360f : d < -180f ? d + 360f : d; }
		static float Sign(System.Random rnd) => (float)(rnd.NextDouble() * 2.0 - 1.0);
		static Vector3 Round(Vector3 v) => new Vector3(MathF.Round(v.x), MathF.Round(v.y), MathF.Round(v.z));
	}
}
