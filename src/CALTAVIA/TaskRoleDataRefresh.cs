/*
 * Requests a fresh copy of the role data and finishes with it converted to NetRoleData through
 * NetDataUtil.
 */
using UnityEngine;
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
	public class TaskRoleDataRefresh : NetworkCommitTask
	{
		protected override void RemoteTaskBegin()
		{
			Send(new RoleDataRefresh(), true, false);
		}
		public class Result
		{
			public NetRoleData role;
		}
		private void OnRoleDataRefresh_Re(RoleDataRefresh_Re p)
		{
			Result result = new Result()
			{
				role = NetDataUtil.ToNetRoleData(p.roledata)
			};

			SetFinishAccept(result);
		}
	}
}
