/*
 * Tracks running network tasks and a separate set of listeners for non-serial protocols, and
 * routes SyncLayer events to them. AddTask runs a task when it is first tracked. Answers, dropped
 * answers, offline and logout notices then go to tracked tasks. Finished tasks are removed right
 * after processing or by a sweep that Update triggers once enough time has built up. RemoveTask
 * clears a task from both sets.
 */
using System.Collections.Generic;
using LANRAREL.IO;

namespace CALTAVIA.Net
{
	public class TaskLayer: Bean<TaskLayer>
	{
		private readonly HashSet<NetworkTask> tasks = new HashSet<NetworkTask>();
		/// <summary>
		/// 非序列化的协议从这里分派
		/// </summary>
		private readonly HashSet<NetworkTask> nonSerialListeners = new HashSet<NetworkTask>();

		#region Native

		public override void OnInit()
		{
			//添加对网络包监听
			var sync = Bean<SyncLayer>.Instance;
			// No answer or notice reaches any task until OnInit has attached these handlers.
			sync.OnAnswer += (NetworkTask task, Protocol p)=> ProcessAnswer(task, p);
			sync.OnAnswerDropped += task=> ProcessAnswerDropped(task);
			sync.OnNonSerialAnswer += p=> ProcessNonSerialAnswer(p);
			sync.OnUserOffline += reason=> ProcessUserOffline(reason);
			sync.OnUserLogout += reason=> ProcessUserLogout(reason);
		}

		#endregion


		#region public

		public void AddTask(NetworkTask task)
		{
			if(Bean<UserMan>.Instance.IsInLoginEvent && PlatformInfo.IsEditor)
			{
				if(NetworkTask.Debug_IsBackgroundTask(task)) // 通常是 RunInBackground
				{
					LogMan.Warning("@程序员，请不要在 OnRoleLoginSuccess/~BasicLoginSuccess 中注册Backgroundtask {0}", task.FormatDebugTaskName());
				}
				else
				{
					LogMan.Warning("@程序员，请将 OnRoleLoginSuccess/~BasicLoginSuccess 中手动Commit {0} 改为注册到 UserMan.RegisterRoleLoginSync", task.FormatDebugTaskName());
				}
			}

			// Run happens only when a task is first added; adding a tracked task again does
			// nothing, because the set ignores duplicates.
			if(!tasks.Contains(task))
				task.Run();

			tasks.Add(task);
		}

		public void ListenNonSerialProtocol(NetworkTask task)
		{
			nonSerialListeners.Add(task);
		}

		public HashSet<NetworkTask> GetTasks()
		{
			return tasks;
		}

		#endregion


		#region Update

		private float sumDeltaTime;

		public void Update(float deltaTime)
		{
			sumDeltaTime += deltaTime;
			// Example: deltas of 0.4, 0.4 and 0.3 give 0.8 (return), then 1.1, which is passed on
			// while the total resets to 0.
			if(sumDeltaTime < 1)
				return;

			var d = sumDeltaTime;
			sumDeltaTime = 0;
			ProcessTick(d);
		}

		#endregion


		#region Operation

		private void ProcessTick(float deltaTime)
		{
			using(var removes = TempList<NetworkTask>.Alloc())
			{
				// Finished tasks are collected first and removed after the loop, because a HashSet
				// cannot be modified while it is being enumerated.
				foreach(var task in tasks)
				{
					if(task.IsFinished)
						removes.Add(task);
				}

				for(var i = 0; i < removes.Count; ++i)
				{
					RemoveTask(removes[i]);
				}
			}
		}

		/// <summary>
		/// 网络包分派
		/// </summary>
		/// <param name="task"> </param>
		/// <param name="p"> </param>
		private void ProcessAnswer(NetworkTask task, Protocol p)
		{
			if(!task.IsFinished)
			{
				task.Process(p);
				if(task.IsFinished)
					RemoveTask(task);
			}
		}

		private void ProcessAnswerDropped(NetworkTask task)
		{
			if(!task.IsFinished)
			{
				task.OnAnswerDropped();
				if(task.IsFinished)
					RemoveTask(task);
			}
		}

		private void ProcessNonSerialAnswer(Protocol p)
		{
			using(var removes = TempList<NetworkTask>.Alloc())
			{
				// Every listener sees every non-serial protocol; a finished listener leaves only
				// this set and stays in tasks if it was also added there.
				foreach(var task in nonSerialListeners)
				{
					task.Process(p);
					if(task.IsFinished)
						removes.Add(task);
				}

				for(var i = 0; i < removes.Count; ++i)
				{
					nonSerialListeners.Remove(removes[i]);
				}
			}
		}

		private void ProcessUserOffline(RejectReason reason)
		{
			foreach(var task in this.tasks)
			{
				task.OnUserOffline(reason);
			}
		}

		private void ProcessUserLogout(RejectReason reason)
		{
			foreach(var task in this.tasks)
			{
				task.OnUserLogout();
			}
		}

		private void RemoveTask(NetworkTask task)
		{
			tasks.Remove(task);
			nonSerialListeners.Remove(task);
		}

		#endregion
	}
}
