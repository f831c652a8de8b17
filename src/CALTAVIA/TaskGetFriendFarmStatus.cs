/*
 * Requests one friend's farm status and finishes with that friend's id and name, both taken from
 * this task, together with the reply's area status list and opened area ids.
 */
using System;
using System.Collections.Generic;

using LANRAREL.Realm;

namespace CALTAVIA
{
    public class TaskGetFriendFarmStatus: NetworkCommitTask
    {
        public class Result
        {
            public PlayerId uuid;
            public string friendName;
            public List<int> unlockAreas;
            public List<GFarmingFriendHistoryStatus> areaStatus;
        }

        public PlayerId friendUuid;
        public string friendName;
        public Action<DataFarmRun.FriendDataDetail> OnGetSuccess;

        protected override void RemoteTaskBegin()
        {
            FarmFriendStatus sent = new FarmFriendStatus();
            // As in TaskFarmHelpFriend, a friend on this server sends roleId here and a friend on
            // any other server sends 0L, while friendRoleIdNew always carries roleId and serverId.
            sent.friendRoleId = Bean<ServerMan>.Instance.IsSameServer(friendUuid) ? friendUuid.roleId : 0L;
            sent.friendRoleIdNew = new GServerRoleId() { roleId = friendUuid.roleId, serverId = friendUuid.serverId};
            this.Send(sent);
        }

        private void OnFarmFriendStatus_Re(FarmFriendStatus_Re p)
        {
            Result result = new Result()
            {
                uuid = friendUuid,
                friendName = friendName,
                areaStatus = p.friendStatusList,
                unlockAreas = p.openedFarmAreaIds,
            };
            this.SetFinishAccept(result);
        }
    }
}
