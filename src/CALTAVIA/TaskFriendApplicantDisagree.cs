/*
 * Declines one player's friend application and finishes with the ids the server reports as
 * declined, plus the ids that were sent.
 */
using System.Collections.Generic;
using LANRAREL.Realm;
using LANRAREL.Common;

namespace CALTAVIA
{
    // 拒绝好友申请
    public class TaskFriendApplicantDisagree : NetworkCommitTask
    {
        private FriendApplicantDisagree p;
        public TaskFriendApplicantDisagree(PlayerId playerId)
        {
            p = new FriendApplicantDisagree();
            // Uses the single-PlayerId overload of the split, unlike the agree task, which passes
            // a list.
            NetDataUtil.SplitCurrentAndOtherServerPlayerIds(playerId, p.resultIdList, p.resultIdListNew);
        }

        protected override void RemoteTaskBegin()
        {
            Send(p);
        }

        void OnFriendApplicantDisagree_Re(FriendApplicantDisagree_Re p)
        {
            var result = new Result();
            // The reply's successIds and successIdsNew are merged into one list; on the next line
            // this.p is the request and p is the reply.
            result.SuccIds = NetDataUtil.CombineCurrentAndOtherServerPlayerIds(p.successIds, p.successIdsNew);
            result.SentIds = NetDataUtil.CombineCurrentAndOtherServerPlayerIds(this.p.resultIdList, this.p.resultIdListNew);
            SetFinishAccept(result);
        }

        public class Result
        {
            public List<PlayerId> SuccIds { get; set; }               // 成功拒绝的玩家列表
            public List<PlayerId> SentIds { get; set; }               // 发送的角色Id
        }
    }
}
