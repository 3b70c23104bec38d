// Stand-in for Unity's engine (UnityEngine.MonoBehaviour): the base of the game's scripts, with
// Invoke / InvokeRepeating / CancelInvoke by name and coroutines, run by the Engine frame loop.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		internal readonly List<Engine.Invocation> invokes = new List<Engine.Invocation>();
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();

		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			invokes.Add(new Engine.Invocation { method = methodName, due = Time.time + time, repeat = repeatRate });
		}
		public void CancelInvoke() { invokes.Clear(); }
		public void CancelInvoke(string methodName) { invokes.RemoveAll(i => i.method == methodName); }
		public bool IsInvoking(string methodName) { return invokes.Exists(i => i.method == methodName); }
		public bool IsInvoking() { return invokes.Count > 0; }

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine(routine, this);
			coroutines.Add(c);
			c.Step();
			return c;
		}
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			IEnumerator routine = Engine.CallReturning(this, methodName, value) as IEnumerator;
			if (routine == null) return null;
			Coroutine c = StartCoroutine(routine);
			c.methodName = methodName;
			return c;
		}
		public void StopCoroutine(string methodName) { coroutines.FindAll(c => c.methodName == methodName).ForEach(c => c.Stop()); }
		public void StopCoroutine(IEnumerator routine) { coroutines.FindAll(c => c.routine == routine).ForEach(c => c.Stop()); }
		public void StopCoroutine(Coroutine routine) { if (routine != null) routine.Stop(); }

	}

	static class ArrayExtensions
	{
		public static void ForEach<T>(this T[] items, System.Action<T> action) { foreach (T item in items) action(item); }
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }

	// A running coroutine: resumed once a frame after Update, or when its WaitForSeconds (scaled
	// time) or AsyncOperation is over; a yielded IEnumerator or Coroutine runs to its end first.
	public sealed class Coroutine : YieldInstruction
	{
		internal readonly IEnumerator routine;
		internal string methodName;
		readonly MonoBehaviour owner;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		object waitingFor;
		float resumeAt;
		internal bool done;

		internal Coroutine(IEnumerator routine, MonoBehaviour owner)
		{
			this.routine = routine;
			this.owner = owner;
			stack.Push(routine);
		}

		internal void Stop() { done = true; owner.coroutines.Remove(this); }

		internal bool Ready()
		{
			if (waitingFor is WaitForSeconds) return Time.time >= resumeAt;
			if (waitingFor is AsyncOperation) return ((AsyncOperation)waitingFor).isDone;
			if (waitingFor is Coroutine) return ((Coroutine)waitingFor).done;
			return true;
		}

		internal void Step()
		{
			while (!done)
			{
				IEnumerator top = stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (System.Exception e) { Debug.LogException(e); Stop(); return; }
				if (!more)
				{
					stack.Pop();
					if (stack.Count == 0) { Stop(); return; }
					continue;
				}
				waitingFor = top.Current;
				if (waitingFor is IEnumerator) { stack.Push((IEnumerator)waitingFor); waitingFor = null; continue; }
				if (waitingFor is WaitForSeconds) resumeAt = Time.time + ((WaitForSeconds)waitingFor).seconds;
				return;
			}
		}
	}
}
