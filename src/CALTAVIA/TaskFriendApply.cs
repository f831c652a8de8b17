/*
 * Sends one FriendApply request for either a single player or a list of players, and finishes with
 * the ids the server accepted and the ids that were sent.
 */
using System.Collections.Generic;
using LANRAREL.Realm;
using LANRAREL.Common;

namespace CALTAVIA
{
    // 申请添加好友
    public class TaskFriendApply : NetworkCommitTask
    {
        private FriendApply p;

        /// <summary>
        /// Creates the request; both public constructors call this one through this() before they
        /// split ids into uuids and serverRoleIds.
        /// </summary>
        private TaskFriendApply()
        {
            p = new FriendApply();
        }

        public TaskFriendApply(PlayerId playerId) : this()
        {
            NetDataUtil.SplitCurrentAndOtherServerPlayerIds(playerId, this.p.uuids, this.p.serverRoleIds);
        }

        public TaskFriendApply(List<PlayerId> playerIdList) : this()
        {
            NetDataUtil.SplitCurrentAndOtherServerPlayerIds(playerIdList, this.p.uuids, this.p.serverRoleIds);
        }

        protected override void RemoteTaskBegin()
        {
            Send(p);
        }

        void OnFriendApply_Re(FriendApply_Re p)
        {
            var result = new Result();
            result.SuccessIds = NetDataUtil.CombineCurrentAndOtherServerPlayerIds(p.successIds, p.successIdsNew);
            // Rebuilt from the request's uuids and serverRoleIds, so it holds the ids as they were
            // after the split, not the caller's list object.
            result.SentIds = NetDataUtil.CombineCurrentAndOtherServerPlayerIds(this.p.uuids, this.p.serverRoleIds);
            SetFinishAccept(result);
        }

        public class Result
        {
            public List<PlayerId> SuccessIds { get; set; }
            public List<PlayerId> SentIds { get; set; }
        }
    }
}
