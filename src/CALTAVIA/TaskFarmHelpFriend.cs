/*
 * Sends a FarmWormKill request for one friend's farm area and finishes with the reply's award,
 * plus the friend and area the request was for.
 */
using System;

using LANRAREL.Realm;

namespace CALTAVIA
{
    public class TaskFarmHelpFriend: NetworkCommitTask
    {
        public class Result
        {
            public PlayerId friendId;
            public int areaId;
            public GCostOrBonusResult award;
        };

        public PlayerId friendId;
        public int areaId;
        public Action<int, GCostOrBonusResult> successCallback;

        protected override void RemoteTaskBegin()
        {
            FarmWormKill sent = new FarmWormKill();
            sent.farmAreaId = areaId;
            // Example: a friend with roleId 42 on this server sends 42 here, and a friend on
            // another server sends 0L. In both cases friendRoleIdNew below carries roleId and
            // serverId.
            sent.friendRoleId = Bean<ServerMan>.Instance.IsSameServer(friendId) ? friendId.roleId : 0L;
            sent.friendRoleIdNew = new GServerRoleId() { roleId = friendId.roleId, serverId = friendId.serverId };
            this.Send(sent);
        }

        private void OnFarmWormKill_Re(FarmWormKill_Re p)
        {
            Result result = new Result()
            {
                award = p.award,
                friendId = friendId,
                areaId = areaId,
            };
            this.SetFinishAccept(result);
        }
    }
}
