/*
 * Fetches the role's faction data with an empty FactionDataGet request and converts the reply's
 * roleFactionData into FactionRoleEventArgs, which is the result's only field.
 */
using System;
using LANRAREL;
using LANRAREL.Realm;


namespace CALTAVIA
{
	public class TaskFactionDataGet : NetworkCommitTask
	{
		public class Result
		{
			public FactionRoleEventArgs EventArgs { get; set; }
		}

		protected override void RemoteTaskBegin()
		{
			Send(new FactionDataGet(), false, false);
		}

		private void OnFactionDataGet_Re(FactionDataGet_Re p)
		{
			SetFinishAccept(new Result
			{
				EventArgs = NetDataUtil.ToFactionRoleEventArgs(p.roleFactionData),
			});
		}
	}
}
