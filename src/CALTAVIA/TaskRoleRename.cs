/*
 * Renames the role and finishes with the name as the server returns it, the updated rename count
 * and the cost charged, all taken from the reply rather than the request.
 */
using UnityEngine;
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
	public class TaskRoleRename : NetworkCommitTask
	{
		private string roleName;

		public class Result
		{
			public string new_name;
			public int rename_count;
			public GCostOrBonusResult cost;
		}

		public TaskRoleRename(string roleName)
		{
			this.roleName = roleName;
		}

		protected override void RemoteTaskBegin()
		{
			var rename = new RoleRename()
			{
				role_name = roleName
			};
			Send(rename, true, false);
		}

		private void OnRoleRename_Re(RoleRename_Re p)
		{
			Result result = new Result()
			{
				rename_count = p.rename_count,
				new_name = p.role_name,
				cost = p.cost
			};
			SetFinishAccept(result);
		}
	}
}
