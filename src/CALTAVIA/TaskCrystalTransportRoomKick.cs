/*
 * Kicks one role from a crystal-transport team and finishes with the member list rebuilt from the
 * reply's team info and owner id. The request carries only the role id.
 */
using System.Collections.Generic;
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
	public class TaskCrystalTransportRoomKick : NetworkCommitTask
	{
		public class Result
		{
			public List<DataRoomItem> items;
		}

		public readonly long roleID = 0;

		public TaskCrystalTransportRoomKick(long inRoleID)
		{
			roleID = inRoleID;
		}
		protected override void RemoteTaskBegin()
		{
			var kick = new FactionCrystalTransportTeamKick()
			{
				roleid = this.roleID,
			};

			Send(kick, true, false);
		}

		private void OnFactionCrystalTransportTeamKick_Re(FactionCrystalTransportTeamKick_Re p)
		{
			var result = new Result()
			{
				items = NetDataUtil.RoomMembersToRoomItems(p.info.members,p.info.owner_id)
			};
			SetFinishAccept(result);
		}
	}
}
