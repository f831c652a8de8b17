/*
 * Sends one BlackListDelete request for a list of players and finishes with the ids the server
 * reports as deleted, plus the ids that were sent.
 */
using System.Collections.Generic;
using LANRAREL.Realm;
using LANRAREL.Common;

namespace CALTAVIA
{
    // 黑名单删除
    public class TaskBlackListDelete : NetworkCommitTask
    {
        /// <summary>
        /// Prepared in the constructor; in the handler this.p is this request and the parameter p
        /// is the reply.
        /// </summary>
        private BlackListDelete p;
        public TaskBlackListDelete(IList<PlayerId> playerIdList)
        {
            p = new BlackListDelete();
            NetDataUtil.SplitCurrentAndOtherServerPlayerIds(playerIdList, p.roleIds, p.roleIdsNew);
        }

        protected override void RemoteTaskBegin()
        {
            Send(p);
        }

        void OnBlackListDelete_Re(BlackListDelete_Re p)
        {
            var result = new Result();
            // Deleted ids come back split across two reply lists and are merged here into one
            // PlayerId list.
            result.SuccIds = NetDataUtil.CombineCurrentAndOtherServerPlayerIds(p.successfulRoleIds, p.successfulRoleIdsNew);
            result.SentIds = NetDataUtil.CombineCurrentAndOtherServerPlayerIds(this.p.roleIds, this.p.roleIdsNew);
            SetFinishAccept(result);
        }

        public class Result
        {
            public List<PlayerId> SuccIds { get; set; }                // 成功删除的的角色Id
            public List<PlayerId> SentIds { get; set; }                // 发送的角色Id
        }
    }
}
