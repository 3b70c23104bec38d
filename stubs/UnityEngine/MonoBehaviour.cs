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
		public void CancelInvoke(string methodName) { invokes.RemoveAll(i => i.method == methodName); }
		public bool IsInvoking(string methodName) { return invokes.Exists(i => i.method == methodName); }

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine(routine, this);
			coroutines.Add(c);
			c.Step();
			return c;
		}
		public Coroutine StartCoroutine(string methodName)
		{
			IEnumerator routine = Engine.CallReturning(this, methodName, null) as IEnumerator;
			return routine == null ? null : StartCoroutine(routine);
		}
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// A running coroutine: resumed once a frame after Update, or when its WaitForSeconds (scaled
	// time) or AsyncOperation is over; a yielded IEnumerator or Coroutine runs to its end first.
	public sealed class Coroutine : YieldInstruction
	{
		readonly MonoBehaviour owner;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		object waitingFor;
		float resumeAt;
		internal bool done;

		internal Coroutine(IEnumerator routine, MonoBehaviour owner)
		{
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
