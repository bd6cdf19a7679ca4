// Stand-in for the engine's UnityEngine.Events (UnityAction delegates and UnityEvent with 0 to 4 arguments).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
	public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);
	public delegate void UnityAction<T0, T1, T2, T3>(T0 arg0, T1 arg1, T2 arg2, T3 arg3);

	/// <summary>Runtime listeners in the order they were added; Invoke calls a snapshot, so listeners may add or remove listeners while it runs.</summary>
	public abstract class UnityEventBase
	{
		readonly List<Delegate> m_Calls = new List<Delegate>();

		public void RemoveAllListeners() { m_Calls.Clear(); }

		protected void Add(Delegate call) { if (call != null) m_Calls.Add(call); }
		// Delegates compare by target and method, so a new delegate of the same method removes the earlier one.
		protected void Remove(Delegate call) { m_Calls.Remove(call); }
		protected Delegate[] Calls() { return m_Calls.ToArray(); }
	}

	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) { Add(call); }
		public void RemoveListener(UnityAction call) { Remove(call); }
		public void Invoke() { foreach (var c in Calls()) ((UnityAction)c)(); }
	}

	public abstract class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call) { Add(call); }
		public void RemoveListener(UnityAction<T0> call) { Remove(call); }
		public void Invoke(T0 arg0) { foreach (var c in Calls()) ((UnityAction<T0>)c)(arg0); }
	}

	public abstract class UnityEvent<T0, T1> : UnityEventBase
	{
		public void AddListener(UnityAction<T0, T1> call) { Add(call); }
		public void RemoveListener(UnityAction<T0, T1> call) { Remove(call); }
		public void Invoke(T0 arg0, T1 arg1) { foreach (var c in Calls()) ((UnityAction<T0, T1>)c)(arg0, arg1); }
	}

	public abstract class UnityEvent<T0, T1, T2> : UnityEventBase
	{
		public void AddListener(UnityAction<T0, T1, T2> call) { Add(call); }
		public void RemoveListener(UnityAction<T0, T1, T2> call) { Remove(call); }
		public void Invoke(T0 arg0, T1 arg1, T2 arg2) { foreach (var c in Calls()) ((UnityAction<T0, T1, T2>)c)(arg0, arg1, arg2); }
	}

	public abstract class UnityEvent<T0, T1, T2, T3> : UnityEventBase
	{
		public void AddListener(UnityAction<T0, T1, T2, T3> call) { Add(call); }
		public void RemoveListener(UnityAction<T0, T1, T2, T3> call) { Remove(call); }
		public void Invoke(T0 arg0, T1 arg1, T2 arg2, T3 arg3) { foreach (var c in Calls()) ((UnityAction<T0, T1, T2, T3>)c)(arg0, arg1, arg2, arg3); }
	}
}
