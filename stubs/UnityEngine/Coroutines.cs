// Stands in for the Unity engine: coroutines and what they wait on.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	// Steps one coroutine of a MonoBehaviour; EngineLoop.RunFrame resumes it once per frame.
	public sealed partial class Coroutine
	{
		internal readonly MonoBehaviour owner;
		internal bool done;
		internal int steppedFrame = -1;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		object waiting;
		float waitUntil;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			stack.Push(routine);
		}

		bool Ready()
		{
			if (waiting == null)
				return true;
			if (waiting is WaitForSeconds)
				return Time.time >= waitUntil;
			if (waiting is Coroutine)
				return ((Coroutine)waiting).done;
			if (waiting is AsyncOperation)
				return ((AsyncOperation)waiting).isDone;
			if (waiting is WWW)
				return ((WWW)waiting).isDone;
			return true;
		}

		internal void Step()
		{
			if (done || !owner || !Ready())
				return;
			steppedFrame = Time.frameCount;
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
				return;
			}
			done = true;
		}
	}

	public sealed partial class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed partial class WaitForEndOfFrame {}

	// An operation that runs in the background in the engine; here it finishes when the work is done.
	public partial class AsyncOperation
	{
		bool m_IsDone;
		public bool isDone { get { return m_IsDone; } }
		public float progress { get { return m_IsDone ? 1f : 0f; } }
		public int priority { get; set; }

		internal void Finish() { m_IsDone = true; }
	}
}
