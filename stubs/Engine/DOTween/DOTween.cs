// Stand-in for DOTween's DG.Tweening.DOTween (To, Sequence, Kill) and the per-frame driver that runs every tween from the engine host.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
	public static class DOTween
	{
		static readonly List<Tween> tweens = new List<Tween>();

		public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
			=> new ValueTweener<float>(() => getter(), v => setter(v), endValue, duration, Lerp);

		public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
			=> new ValueTweener<int>(() => getter(), v => setter(v), endValue, duration, (a, b, k) => (int)Math.Round(a + (b - a) * (double)k));

		public static Tweener To(DOGetter<long> getter, DOSetter<long> setter, long endValue, float duration)
			=> new ValueTweener<long>(() => getter(), v => setter(v), endValue, duration, (a, b, k) => (long)Math.Round(a + (b - a) * (double)k));

		public static Sequence Sequence() => new Sequence();

		/// <summary>Kills every running tween whose target or id is <paramref name="targetOrId"/>; returns how many.</summary>
		public static int Kill(object targetOrId, bool complete = false)
		{
			int n = 0;
			foreach (var t in tweens.ToArray())
			{
				if (!t.active || t.inSequence || !(Equals(t.target, targetOrId) || Equals(t.id, targetOrId))) continue;
				t.Kill(complete);
				n++;
			}
			return n;
		}

		internal static int Restart(object target, bool includeDelay)
		{
			int n = 0;
			foreach (var t in tweens.ToArray())
				if (t.active && !t.inSequence && Equals(t.target, target)) { t.Restart(includeDelay); n++; }
			return n;
		}

		internal static float Lerp(float a, float b, float k) => a + (b - a) * k;

		internal static void Register(Tween t)
		{
			tweens.Add(t);
			EngineHost.OnFrame -= Tick;
			EngineHost.OnFrame += Tick;
			EngineHost.OnReset -= Clear;
			EngineHost.OnReset += Clear;
		}

		/// <summary>EngineHost.Reset forgets every tween.</summary>
		static void Clear()
		{
			foreach (var t in tweens) { t.active = false; t.playing = false; }
			tweens.Clear();
		}

		/// <summary>One frame: every playing tween advances by the frame's time (unscaled for SetUpdate(true)); a tween whose target is destroyed, or that throws, is killed.</summary>
		static void Tick()
		{
			float dt = Time.deltaTime, unscaled = Time.unscaledDeltaTime;
			foreach (var t in tweens.ToArray())
			{
				if (!t.active || t.inSequence) continue;
				if (t.TargetDestroyed) { t.Kill(false); continue; }
				try { t.Update(t.independentUpdate ? unscaled : dt); }
				catch (Exception e) { Debug.LogWarning("DOTween: a tween was killed after an error in it or its callbacks: " + e); t.Kill(false); }
			}
			tweens.RemoveAll(t => !t.active || t.inSequence);
		}
	}
}

namespace DG.Tweening.Core
{
	public delegate T DOGetter<T>();
	public delegate void DOSetter<T>(T pNewValue);
}

namespace DG.Tweening.Core.Enums
{
	// The game only names this namespace in a using; a namespace exists for other assemblies only through a type in it.
	internal static class NamespaceMarker { }
}
