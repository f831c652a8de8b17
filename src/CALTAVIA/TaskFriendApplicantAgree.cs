/*
 * Accepts friend applications from a list of players in one FriendApplicantAgree request and
 * finishes with the new friends from the reply and the ids that were sent.
 */
using System.Collections.Generic;
using LANRAREL.Realm;
using LANRAREL.Common;

namespace CALTAVIA
{
    // 同意好友申请
    public class TaskFriendApplicantAgree : NetworkCommitTask
    {
        private FriendApplicantAgree p;
        public TaskFriendApplicantAgree(IList<PlayerId> playerIds)
        {
            p = new FriendApplicantAgree();
            // The ids go into resultIdList and resultIdListNew once, here; the handler later
            // merges the same two lists back into SentIds.
            NetDataUtil.SplitCurrentAndOtherServerPlayerIds(playerIds, p.resultIdList, p.resultIdListNew);
        }

        protected override void RemoteTaskBegin()
        {
            Send(p);
        }

        void OnFriendApplicantAgree_Re(FriendApplicantAgree_Re p)
        {
            var result = new Result();
            // successFriendInfo from the reply is converted into DataFriend objects.
            result.NewFriendList = NetDataUtil.ToDataFriendList(p.successFriendInfo);
            result.SentIds = NetDataUtil.CombineCurrentAndOtherServerPlayerIds(this.p.resultIdList, this.p.resultIdListNew);
            SetFinishAccept(result);
        }

        public class Result
        {
            public List<DataFriend> NewFriendList { get; set; }       // 全新的好友列表
            public List<PlayerId> SentIds { get; set; }               // 发送的角色Id
        }
    }
}
