// Stands in for the Unity engine: coroutines and what they wait on.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class YieldInstruction {}

	// Steps one coroutine of a MonoBehaviour; EngineLoop.RunFrame resumes it once per frame.
	public sealed partial class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator routine;
		internal string methodName;
		internal bool done;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		object waiting;
		float waitUntil;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			this.owner = owner;
			this.routine = routine;
			this.methodName = methodName;
			stack.Push(routine);
		}

		bool Ready()
		{
			if (waiting == null)
				return true;
			if (waiting is WaitForSeconds)
				return Time.time >= waitUntil;
			if (waiting is WaitForSecondsRealtime)
				return Time.realtimeSinceStartup >= waitUntil;
			if (waiting is Coroutine)
				return ((Coroutine)waiting).done;
			if (waiting is AsyncOperation)
				return ((AsyncOperation)waiting).isDone;
			if (waiting is CustomYieldInstruction)
				return !((CustomYieldInstruction)waiting).keepWaiting;
			return true;
		}

		internal void Step()
		{
			if (done || !owner || !Ready())
				return;
			waiting = null;
			while (stack.Count > 0)
			{
				IEnumerator top = stack.Peek();
				bool moved;
				try
				{
					moved = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					done = true;
					return;
				}
				if (!moved)
				{
					stack.Pop();
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator)
				{
					stack.Push((IEnumerator)y);
					continue;
				}
				waiting = y;
				if (y is WaitForSeconds)
					waitUntil = Time.time + ((WaitForSeconds)y).seconds;
				else if (y is WaitForSecondsRealtime)
					waitUntil = Time.realtimeSinceStartup + ((WaitForSecondsRealtime)y).seconds;
				return;
			}
			done = true;
		}
	}

	public sealed partial class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed partial class WaitForSecondsRealtime : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSecondsRealtime(float time) { seconds = time; }
	}

	public sealed partial class WaitForEndOfFrame : YieldInstruction {}

	public sealed partial class WaitForFixedUpdate : YieldInstruction {}

	public abstract partial class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public void Reset() {}
	}

	// An operation that runs in the background in the engine; here it finishes when the work is done.
	public partial class AsyncOperation : YieldInstruction
	{
		bool m_IsDone;
		public bool isDone { get { return m_IsDone; } }
		public float progress { get { return m_IsDone ? 1f : 0f; } }
		public int priority { get; set; }
		public bool allowSceneActivation { get; set; } = true;
		public event Action<AsyncOperation> completed;

		internal void Finish()
		{
			m_IsDone = true;
			if (completed != null)
				completed(this);
		}
	}
}
