using System;
using System.Collections.Generic;
using CALTAVIA.Net;
using LANRAREL.IO;
using LANRAREL.Realm;
using UnityEngine;

namespace CALTAVIA
{
	/// <summary>
	/// The managers' door to the server: it makes the sync layer (link, login, serials) and the
	/// task layer (running tasks), commits tasks to them and drives both each frame.
	/// </summary>
	public class NetworkMan : Bean<NetworkMan>
	{
		/// <summary>
		/// Off while a fight runs: a dropped link then waits, the reconnect state gets no ticks.
		/// </summary>
		public bool AutoReconnect = true;

		public bool IsOnline { get { return Bean<SyncLayer>.Instance.IsUserOnline; } }

		/// <summary>
		/// Names of the Lua protocols whose answers Lua decodes and hands back through
		/// OnReceiveLuaResponseProtocol and OnReceiveLuaError. Lua fills it: the wrapper hands Lua
		/// this very set.
		/// </summary>
		public readonly HashSet<string> ProtocolWhitelist = new HashSet<string>();

		public override void OnInit()
		{
			// The protocol and data classes the link decodes with (the table itself comes from Lua's LoadProtocols).
			LANRAREL.ProtocolTable.Register();
			Bean<SyncLayer>.CreateInstance().OnInit();
			// its OnInit (the handlers it adds to the sync layer) runs once, from the bean list Game.Init registers it in
			Bean<TaskLayer>.CreateInstance();
			// The background tasks the managers use from their OnInit (FriendMan, CityMan, MailMan, ChatMan).
			AddBackgroundTask(BackgroundSingletonTask<BGTaskVersionsSync>.CreateInstance());
			AddBackgroundTask(BackgroundSingletonTask<BGTaskPublicChat>.CreateInstance());
			AddBackgroundTask(BackgroundSingletonTask<BGTaskPrivateChat>.CreateInstance());
		}

		public NetworkTask SyncCommit(NetworkTask task)
		{
			Bean<TaskLayer>.Instance.AddTask(task);
			return task;
		}

		/// <summary>
		/// The task layer cancels no task itself (a task ends on its answer, a dropped answer or
		/// the user's logout, as the task decides), so this commits as SyncCommit does.
		/// </summary>
		public NetworkTask SyncCommitUncanelable(NetworkTask task)
		{
			return SyncCommit(task);
		}

		/// <summary>
		/// A background task runs for the whole session and also hears the server's pushes
		/// (protocols without a serial).
		/// </summary>
		public void AddBackgroundTask(NetworkTask task)
		{
			Bean<TaskLayer>.Instance.AddTask(task);
			Bean<TaskLayer>.Instance.ListenNonSerialProtocol(task);
		}

		public void SendIfOnline(Protocol p)
		{
			if (IsOnline)
				Bean<SyncLayer>.Instance.Send(p, null, SyncLayer.LockUILevel.None);
		}

		/// <summary>
		/// An answer Lua decoded for the protocol name goes to the running Lua tasks waiting for that
		/// name, as the task layer gives a server answer to its task.
		/// </summary>
		public void OnReceiveLuaResponseProtocol(string name, LuaProtocol p)
		{
			ForWaitingLuaTasks(name, task => task.OnResponse(p));
		}

		/// <summary>
		/// An error Lua got for the protocol name reaches the waiting Lua tasks as the server's
		/// ErrorInfo would (their OnErrorInfo: Lua's hook, else the task is rejected).
		/// </summary>
		public void OnReceiveLuaError(string name, int retcode, string msg)
		{
			ForWaitingLuaTasks(name, task => task.Process(new ErrorInfo { retcode = retcode, msg = msg }));
		}

		/// <summary>
		/// Names outside ProtocolWhitelist are dropped with a warning. The tasks are gathered first:
		/// a task's Lua may commit new tasks while it handles the answer.
		/// </summary>
		private void ForWaitingLuaTasks(string name, Action<NetworkLuaTask> handle)
		{
			if (!ProtocolWhitelist.Contains(name))
			{
				LogMan.Warning("Lua protocol {0} is not in NetworkMan.ProtocolWhitelist", name);
				return;
			}
			using (var waiting = TempList<NetworkLuaTask>.Alloc())
			{
				foreach (NetworkTask task in Bean<TaskLayer>.Instance.GetTasks())
				{
					var luaTask = task as NetworkLuaTask;
					if (luaTask != null && luaTask.receivedProtocol == name)
						waiting.Add(luaTask);
				}
				for (int i = 0; i < waiting.Count; ++i)
				{
					if (!waiting[i].IsFinished)
						handle(waiting[i]);
				}
			}
		}

		public void Update()
		{
			SyncLayer sync = Bean<SyncLayer>.Instance;
			if (AutoReconnect || sync.GetState() != SyncLayer.State.Type.UserReconnect)
				sync.Update(Time.deltaTime);
			Bean<TaskLayer>.Instance.Update(Time.deltaTime);
		}

		public void OnApplicationQuit()
		{
			Bean<SyncLayer>.Instance.UserLogout();
			Bean<SyncLayer>.Instance.Dispose();
		}
	}
}
