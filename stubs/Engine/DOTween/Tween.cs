// Stand-in for DOTween's tween classes (DG.Tweening.Tween, Tweener, Sequence) and their small enums and callback delegate.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public enum LoopType { Restart, Yoyo, Incremental }

	/// <summary>
	/// Only Fast is defined in this stub, unlike DOTween, whose RotateMode also has FastBeyond360,
	/// WorldAxisAdd and LocalAxisAdd.
	/// </summary>
	public enum RotateMode { Fast }

	/// <summary>
	/// Only None is defined in this stub, unlike DOTween, whose AxisConstraint also has X, Y, Z and
	/// W.
	/// </summary>
	public enum AxisConstraint { None }

	/// <summary>A tween: a timeline of one loop's duration, repeated, after a delay; driven each frame by DOTween.Tick.</summary>
	public abstract class Tween
	{
		internal object id, target;
		internal float delay, elapsedDelay, duration, fullPos, insertTime;
		internal int loops = 1;
		internal LoopType loopType;
		internal Ease ease = Ease.OutQuad;
		internal float? easeParam1, easeParam2;
		internal bool active = true, playing = true, started, complete, backwards, autoKill = true, independentUpdate, inSequence;
		internal TweenCallback onStart, onUpdate, onComplete, onStepComplete;

		internal Tween() { DOTween.Register(this); }

		internal float FullDuration => loops < 0 ? float.PositiveInfinity : duration * loops;
		internal bool TargetDestroyed => target is UnityEngine.Object o && o == null;

		internal abstract void Startup();
		/// <summary>Shows the state at <paramref name="t"/> (0..1) inside loop number <paramref name="loop"/>.</summary>
		internal abstract void Apply(int loop, float t);

		internal void Update(float dt)
		{
			if (!playing) return;
			if (!backwards && elapsedDelay < delay)
			{
				elapsedDelay += dt;
				if (elapsedDelay < delay) return;
				dt = elapsedDelay - delay;
				elapsedDelay = delay;
			}
			Goto(fullPos + (backwards ? -dt : dt));
		}

		internal void Goto(float to)
		{
			if (!started) { started = true; Startup(); onStart?.Invoke(); if (!active) return; }
			float full = FullDuration;
			if (to > full) to = full;
			if (to < 0f) to = 0f;
			int fromLoop = duration > 0f ? (int)Math.Min(fullPos / duration, int.MaxValue) : 0;
			int toLoop = duration > 0f ? (int)Math.Min(to / duration, int.MaxValue) : (to >= full ? 1 : 0);
			fullPos = to;
			Render();
			onUpdate?.Invoke();
			for (int i = fromLoop; i < toLoop && active; i++) onStepComplete?.Invoke();
			if (!active) return;
			if (!backwards && to >= full)
			{
				complete = true;
				playing = false;
				onComplete?.Invoke();
				if (autoKill && complete && !inSequence) Kill(false);
			}
			else if (backwards && to <= 0f) playing = false;
		}

		internal void Render()
		{
			if (duration <= 0f) Apply(Math.Max(loops, 1) - 1, 1f);
			else if (fullPos >= FullDuration) Apply(loops - 1, 1f);
			else
			{
				int loop = (int)(fullPos / duration);
				Apply(loop, (fullPos - loop * duration) / duration);
			}
		}

		/// <summary>Eased progress 0..1 of loop <paramref name="loop"/> at <paramref name="t"/>, plus the loops already added up (Incremental).</summary>
		internal float Progress(int loop, float t)
		{
			if (loopType == LoopType.Yoyo && loop % 2 == 1) return EaseMath.Evaluate(ease, 1f - t, easeParam1, easeParam2);
			float k = EaseMath.Evaluate(ease, t, easeParam1, easeParam2);
			return loopType == LoopType.Incremental ? loop + k : k;
		}

		internal virtual void Rewind()
		{
			complete = false;
			fullPos = 0f;
			if (started) Render();
		}

		internal void Restart(bool includeDelay)
		{
			if (!active) return;
			backwards = false;
			elapsedDelay = includeDelay ? 0f : delay;
			Rewind();
			playing = true;
		}

		internal virtual void Kill(bool complete)
		{
			if (!active) return;
			if (complete && !this.complete && loops >= 0) { backwards = false; Goto(FullDuration); }
			active = false;
			playing = false;
		}
	}

	/// <summary>A tween that moves one value from its start to its end.</summary>
	public abstract class Tweener : Tween
	{
		internal Tweener() { }
		internal abstract void MakeFrom();
	}

	/// <summary>Tweener of a value of type <typeparamref name="T"/> read and written through a getter and a setter.</summary>
	internal sealed class ValueTweener<T> : Tweener
	{
		readonly Func<T> get;
		readonly Action<T> set;
		readonly Func<T, T, float, T> lerp;
		readonly Func<T, T, T> fixEnd;
		T start, end;
		bool hasStart;

		internal ValueTweener(Func<T> get, Action<T> set, T end, float duration, Func<T, T, float, T> lerp, Func<T, T, T> fixEnd = null)
		{
			this.get = get; this.set = set; this.end = end; this.duration = duration; this.lerp = lerp; this.fixEnd = fixEnd;
		}

		internal override void MakeFrom()
		{
			T current = get();
			start = end;
			end = current;
			hasStart = true;
			set(start);
		}

		internal override void Startup()
		{
			if (!hasStart) { start = get(); hasStart = true; }
			if (fixEnd != null) end = fixEnd(start, end);
		}

		internal override void Apply(int loop, float t) => set(lerp(start, end, Progress(loop, t)));
	}

	/// <summary>Tweens placed on one timeline: appended one after the other or inserted at a time.</summary>
	public sealed class Sequence : Tween
	{
		readonly List<Tween> items = new List<Tween>();

		internal Sequence() { ease = Ease.Linear; }

		internal void Add(float at, Tween t)
		{
			t.inSequence = true;
			t.insertTime = at;
			items.Add(t);
			duration = Math.Max(duration, at + t.delay + (t.loops < 0 ? t.duration : t.FullDuration));
		}

		internal override void Startup() { }

		internal override void Apply(int loop, float t)
		{
			float pos = EaseMath.Evaluate(ease, t, easeParam1, easeParam2) * duration;
			foreach (var item in items.ToArray())
			{
				if (!active) return;
				if (!item.active || item.complete || item.TargetDestroyed) continue;
				float local = pos - item.insertTime - item.delay;
				if (local < 0f && !item.started) continue;
				item.Goto(local);
			}
		}

		internal override void Rewind()
		{
			for (int i = items.Count - 1; i >= 0; i--) if (items[i].started) items[i].Rewind();
			base.Rewind();
		}

		internal override void Kill(bool complete)
		{
			base.Kill(complete);
			foreach (var item in items) item.Kill(false);
		}
	}
}
