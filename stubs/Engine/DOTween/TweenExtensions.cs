// Stand-in for DOTween's DG.Tweening.TweenSettingsExtensions (chained settings, callbacks, sequence building) and TweenExtensions (control).
namespace DG.Tweening
{
	/// <summary>
	/// Unlike DOTween, whose setters return a null or killed tween unchanged, these write straight
	/// to the tween, so a null tween throws and a killed tween is still changed.
	/// </summary>
	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; t.easeParam1 = t.easeParam2 = null; return t; }
		public static T SetEase<T>(this T t, Ease ease, float overshoot) where T : Tween { t.ease = ease; t.easeParam1 = overshoot; t.easeParam2 = null; return t; }
		public static T SetEase<T>(this T t, Ease ease, float amplitude, float period) where T : Tween { t.ease = ease; t.easeParam1 = amplitude; t.easeParam2 = period; return t; }

		public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops == 0 ? 1 : loops < 0 ? -1 : loops; return t; }
		public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.loopType = loopType; return t.SetLoops(loops); }

		public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
		/// <summary>true: the tween runs on unscaled time (ignores Time.timeScale).</summary>
		public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.independentUpdate = isIndependentUpdate; return t; }
		public static T SetId<T>(this T t, object id) where T : Tween { t.id = id; return t; }
		public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Tween { t.autoKill = autoKillOnCompletion; return t; }

		public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { t.onStart = action; return t; }
		public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { t.onUpdate = action; return t; }
		public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween { t.onStepComplete = action; return t; }
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }

		/// <summary>Jumps the target to the end value now and tweens it back to the value it had.</summary>
		public static T From<T>(this T t) where T : Tweener { t.MakeFrom(); return t; }

		public static Sequence Append(this Sequence s, Tween t) { s.Add(s.duration, t); return s; }
		public static Sequence Insert(this Sequence s, float atPosition, Tween t) { s.Add(atPosition, t); return s; }
	}

	public static class TweenExtensions
	{
		/// <summary>Kills the tween (null is ignored); with <paramref name="complete"/> it first jumps to its end and runs OnComplete.</summary>
		public static void Kill(this Tween t, bool complete = false) { t?.Kill(complete); }
		public static T Pause<T>(this T t) where T : Tween { if (t != null) t.playing = false; return t; }
		public static void Restart(this Tween t, bool includeDelay = true) { t?.Restart(includeDelay); }

		public static void PlayForward(this Tween t)
		{
			if (t == null || !t.active) return;
			t.backwards = false;
			if (t.fullPos < t.FullDuration) { t.complete = false; t.playing = true; }
		}

		public static void PlayBackwards(this Tween t)
		{
			if (t == null || !t.active) return;
			t.backwards = true;
			if (t.fullPos > 0f) { t.complete = false; t.playing = true; }
		}
	}
}
