/*
 * Sends a hierarchy operation for one member. The faction id, role id, hierarchy value and cancel
 * flag go into FactionMemberHierarchyOperate unchanged, and the reply's members list becomes the
 * result.
 */
using LANRAREL;
using LANRAREL.Realm;


namespace CALTAVIA
{
	public class TaskFactionMemberHierarchyOperate : NetworkCommitTask
	{
		public class Result
		{
			public TempList<DataFactionMember> Members { get; set; }
		}

		private long factionId;
		private long roleId;
		private int hierarchy;
		/// <summary>
		/// Copied to the request's cancel field as is; this task adds no logic of its own around
		/// it.
		/// </summary>
		private bool cancel;

		public TaskFactionMemberHierarchyOperate(long factionId, long roleId, int hierarchy, bool cancel)
		{
			this.factionId = factionId;
			this.roleId = roleId;
			this.hierarchy = hierarchy;
			this.cancel = cancel;
		}

		protected override void RemoteTaskBegin()
		{
			var p = new FactionMemberHierarchyOperate
			{
				factionid = factionId,
				roleid = roleId,
				hierarchy = hierarchy,
				cancel = cancel,
			};

			Send(p, true, false);
		}

		private void OnFactionMemberHierarchyOperate_Re(FactionMemberHierarchyOperate_Re p)
		{
			SetFinishAccept(new Result { Members = NetDataUtil.ToDataFactionMemberList(p.members) });
		}
	}
}
