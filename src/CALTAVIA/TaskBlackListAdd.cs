/*
 * Sends one BlackListAdd request for a list of players and finishes with the entries the reply
 * reports as added, plus the ids that were sent.
 */
using System.Collections.Generic;
using LANRAREL.Realm;
using LANRAREL.Common;

namespace CALTAVIA
{
    // 黑名单添加
    public class TaskBlackListAdd : NetworkCommitTask
    {
        /// <summary>
        /// Filled once by the constructor and reused by the handler, where this.p is this request
        /// and the parameter p is the reply.
        /// </summary>
        private BlackListAdd p;
        public TaskBlackListAdd(IList<PlayerId> playerIdList)
        {
            p = new BlackListAdd();
            NetDataUtil.SplitCurrentAndOtherServerPlayerIds(playerIdList, p.roleIds, p.roleIdsNew);
        }

        protected override void RemoteTaskBegin()
        {
            Send(p);
        }

        void OnBlackListAdd_Re(BlackListAdd_Re p)
        {
            var result = new Result();
            result.AddedBlackList = NetDataUtil.ToDataRemotePlayerList(p.basicRoleInfos);
            // Rebuilt from the request's two id lists, not from the caller's original list.
            result.SentIds = NetDataUtil.CombineCurrentAndOtherServerPlayerIds(this.p.roleIds, this.p.roleIdsNew);
            SetFinishAccept(result);
        }

        public class Result
        {
            public List<DataRemotePlayer> AddedBlackList { get; set; } // 添加操作完成后增加的黑名单列表
            public List<PlayerId> SentIds { get; set; }                // 发送的角色Id
        }
    }
}
