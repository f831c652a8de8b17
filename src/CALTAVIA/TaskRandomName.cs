/*
 * Requests a batch of random role names for the chosen sex. It finishes with the names plus the
 * isBoy flag from the request, so the caller knows which sex the names were asked for.
 */
using System.Collections.Generic;
using UnityEngine;
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
	public class TaskRandomName : NetworkCommitTask
	{
		private bool isBoy;

		public class Result
		{
			public bool isBoy;
			public List<string> roleNames;
		}

		public TaskRandomName(bool isBoy)
		{
			this.isBoy = isBoy;
		}

		protected override void RemoteTaskBegin()
		{
			var obtain = new RoleNameObtain()
			{
				boy = isBoy
			};
			Send(obtain, true, false);
		}

		private void OnRoleNameObtain_Re(RoleNameObtain_Re p)
		{
			Result result = new Result()
			{
				isBoy = isBoy,
				roleNames = p.role_names
			};
			SetFinishAccept(result);
		}
	}
}
