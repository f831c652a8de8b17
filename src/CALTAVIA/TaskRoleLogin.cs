/*
 * Logs in, forcing out a previous session when kickLastUser is set. It then starts each sync
 * commit from UserMan and finishes only once every started sync succeeds. The first failing sync
 * rejects the task with its error, and going offline rejects it with the reason.
 */
using System.Collections.Generic;
using UnityEngine;
using LANRAREL;
using LANRAREL.Realm;
using System;

namespace CALTAVIA
{
	public class TaskRoleLogin : NetworkCommitTask
	{
		private readonly bool kickLastUser;
		private Result result;
		private int waitSync;
		private Action<long,NetRoleData> basicLoginHandler;
		public class Result
		{
			public NetRoleData role;
		}
		public TaskRoleLogin(bool kickLastUser)
		{
			this.kickLastUser = kickLastUser;
		}

		protected override void RemoteTaskBegin()
		{
			var login = new Login()
			{
				force = kickLastUser ? 1 : 0,
			};
			Send(login, true, false);
		}

		public override void OnUserOffline(RejectReason reason)
		{
			SetFinishReject(reason);
		}

		private void OnLogin_Re(Login_Re p)
		{
			result = new Result()
			{
				role = NetDataUtil.ToNetRoleData(p.roledata)
			};

			// The basic-login handler runs before any sync starts and is only called if
			// OnRoleBasicLogin was set before the reply arrived.
			if (basicLoginHandler != null)
			{
				basicLoginHandler(p.serverBornTime, result.role);
			}

			List<Func<NetworkTask>> syncs = Bean<UserMan>.Instance.GetSyncCommits();
			for (int i = 0; i < syncs.Count; i++)
			{
				// A factory may return null; that entry is skipped and not counted in waitSync.
				var task = syncs[i]();
				if (task != null)
				{
					waitSync++;
					task.OnFinish(OnSyncTaskFinish);
				}
			}
			// If no sync task started, nothing will ever decrement the counter, so the task
			// finishes here.
			if (waitSync == 0 && !IsFinished)
			{
				SetFinishAccept(result);
			}
		}

		private void OnSyncTaskFinish(NetworkTask task)
		{
			if (task.IsAccpeted)
			{
				waitSync--;
				if (waitSync == 0)
				{
					SetFinishAccept(result);
				}
			}
			else
			{
				SetFinishReject(task.GetError());
			}
		}
		public void OnRoleBasicLogin(Action<long,NetRoleData> basicLoginHandler)
		{
			this.basicLoginHandler = basicLoginHandler;
		}
	}
}
