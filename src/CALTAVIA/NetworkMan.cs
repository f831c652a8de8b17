using CALTAVIA.Net;
using LANRAREL.IO;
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

		public override void OnInit()
		{
			Bean<SyncLayer>.CreateInstance().OnInit();
			Bean<TaskLayer>.CreateInstance().OnInit();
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
