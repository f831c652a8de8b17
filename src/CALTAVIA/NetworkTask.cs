using System;
using System.Collections.Generic;
using System.Reflection;
using CALTAVIA.Net;
using LANRAREL.IO;

namespace CALTAVIA
{
	/// <summary>
	/// A reply handler of a task: for a protocol class, or for a protocol name (Lua protocols).
	/// </summary>
	public class ProtocolCallback
	{
		public readonly Type type;
		public readonly string name;
		public readonly Action<Protocol> callback;
		public bool lua;

		public ProtocolCallback(Type type, Action<Protocol> callback)
		{
			this.type = type;
			this.callback = callback;
		}

		public ProtocolCallback(string name, Action<Protocol> callback)
		{
			this.name = name;
			this.callback = callback;
		}

		public bool Accepts(Protocol p)
		{
			return type != null ? type.IsInstanceOfType(p) : name == p.Name;
		}
	}

	/// <summary>
	/// One request to the server and the wait for its answer. Run starts it (RemoteTaskBegin sends);
	/// each answer goes to the task's methods On...(X p) taking that protocol class, and to the
	/// handlers added; the task ends accepted, rejected or canceled, and then calls its OnFinish
	/// callbacks once.
	/// </summary>
	public class NetworkTask
	{
		private enum State
		{
			Running,
			Accepted,
			Rejected,
			Canceled,
		}

		private static int serial;

		protected List<ProtocolCallback> handlers;
		private State state = State.Running;
		private object result;
		private RejectReason error;
		private Action<NetworkTask> onFinish;

		public NetworkTask()
		{
			for (Type t = GetType(); t != typeof(NetworkTask); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					ParameterInfo[] ps = m.GetParameters();
					if (!m.Name.StartsWith("On") || ps.Length != 1 || !ps[0].ParameterType.IsSubclassOf(typeof(Protocol)))
						continue;
					if (handlers == null)
						handlers = new List<ProtocolCallback>();
					MethodInfo method = m;
					if (!handlers.Exists(h => h.type == ps[0].ParameterType))
						handlers.Add(new ProtocolCallback(ps[0].ParameterType, p => method.Invoke(this, new object[] { p })));
				}
			}
			if (handlers == null)
				handlers = new List<ProtocolCallback>();
		}

		public List<ProtocolCallback> Handlers
		{
			get { return handlers; }
		}

		public bool IsFinished { get { return state != State.Running; } }
		public bool IsAccpeted { get { return state == State.Accepted; } }
		public bool IsRejected { get { return state == State.Rejected; } }
		public bool IsCanceled { get { return state == State.Canceled; } }

		public void Run()
		{
			RemoteTaskBegin();
		}

		protected virtual void RemoteTaskBegin()
		{
		}

		/// <summary>
		/// Sends a request whose answer comes back to this task (it carries a serial of its own;
		/// a Lua protocol's is flagged so the answer is made a Lua protocol too).
		/// </summary>
		protected void Send(Protocol p, bool lockui = true, bool forceLock = false)
		{
			serial = serial % 0xffff + 1;
			p.SetSerial(serial | (p is LuaProtocol ? Protocol.FLAG_LUA : 0));
			Bean<SyncLayer>.Instance.Send(p, this, forceLock ? SyncLayer.LockUILevel.ForceLock : lockui ? SyncLayer.LockUILevel.Lock : SyncLayer.LockUILevel.None);
		}

		/// <summary>
		/// Hands an answer to every handler that takes it.
		/// </summary>
		public void Process(Protocol p)
		{
			for (int i = 0; i < handlers.Count && !IsFinished; ++i)
			{
				if (handlers[i].Accepts(p))
					handlers[i].callback(p);
			}
		}

		public NetworkTask OnFinish(Action<NetworkTask> callback)
		{
			if (IsFinished)
				callback(this);
			else
				onFinish += callback;
			return this;
		}

		public object GetResult()
		{
			return result;
		}

		public RejectReason GetError()
		{
			return error;
		}

		protected void SetFinishAccept(object result)
		{
			this.result = result;
			Finish(State.Accepted);
		}

		protected void SetFinishReject(RejectReason reason)
		{
			error = reason;
			Finish(State.Rejected);
		}

		protected void Cancel(RejectReason reason)
		{
			error = reason;
			Finish(State.Canceled);
		}

		private void Finish(State s)
		{
			if (IsFinished)
				return;
			state = s;
			Action<NetworkTask> callbacks = onFinish;
			onFinish = null;
			if (callbacks != null)
				callbacks(this);
		}

		public virtual void OnAnswerDropped()
		{
		}

		public virtual void OnUserOffline(RejectReason reason)
		{
		}

		public virtual void OnUserLogout()
		{
		}

		public string FormatDebugTaskName()
		{
			return GetType().Name + (IsFinished ? "(" + state + ")" : "");
		}

		public static bool Debug_IsBackgroundTask(NetworkTask task)
		{
			for (Type t = task.GetType(); t != null; t = t.BaseType)
			{
				if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(BackgroundSingletonTask<>))
					return true;
			}
			return false;
		}

		public static bool IsLuaTask(NetworkTask task)
		{
			return task is NetworkLuaTask || task is VersionSyncLuaTask;
		}
	}
}
