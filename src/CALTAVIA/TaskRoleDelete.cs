/*
 * Deletes a role by id with delay set to 0. On reply it finishes with the requested id, not with
 * anything read from the response.
 */
using UnityEngine;
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
	public class TaskRoleDelete : NetworkCommitTask
	{
		private readonly long roleId;

		public class Result
		{
			public long roleid;
		}

		public TaskRoleDelete(long roleId)
		{
			this.roleId = roleId;
		}

		protected override void RemoteTaskBegin()
		{
			var delete = new RoleDelete()
			{
				roleid = roleId,
				delay = 0
			};
			Send(delete, true, false);
		}

		private void OnRoleDelete_Re(RoleDelete_Re p)
		{
			Result result = new Result()
			{
				roleid = roleId
			};
			SetFinishAccept(result);
		}
	}
}
