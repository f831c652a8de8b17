/*
 * Asks for worm counts on friends' farms. Friend ids are split into same-server role ids and
 * server-plus-role ids and sent in one request, and the reply's two count maps are merged into one
 * dictionary keyed by PlayerId.
 */
using System.Collections.Generic;

using LANRAREL.Realm;

namespace CALTAVIA
{
    internal class TaskGetFarmFriendList: NetworkCommitTask
    {
        public class Result
        {
            public Dictionary<PlayerId, int> wormCounts;
        }

        public List<PlayerId> friendIds;

        protected override void RemoteTaskBegin()
        {
            FarmFriendListGet sent = new FarmFriendListGet();
            sent.friendRoleIds = new List<long>();
            sent.friendRoleIdsNew = new List<GServerRoleId>();
            // friendIds must be set before the task begins. Example: friend A (this server, role
            // 5) and friend B (server 2, role 7) give friendRoleIds [5] and friendRoleIdsNew
            // [{roleId 7, serverId 2}].
            for (int i = 0, count = friendIds.Count; i < count; i++)
            {
                if (Bean<ServerMan>.Instance.IsSameServer(friendIds[i]))
                    sent.friendRoleIds.Add(friendIds[i].roleId);
                else
                {
                    sent.friendRoleIdsNew.Add(new GServerRoleId() { roleId = friendIds[i].roleId, serverId = friendIds[i].serverId });
                }
            }
            this.Send(sent);
        }

        private void OnFarmFriendListGet_Re(FarmFriendListGet_Re p)
        {
            Result result = new Result();
            result.wormCounts = new Dictionary<PlayerId, int>();
            foreach (var one in p.wormCountMap)
            {
                result.wormCounts.Add(new PlayerId(one.Key), one.Value);
            }
            foreach (var one in p.wormCountMapNew)
            {
                // Dictionary.Add throws if a key equal to one already added appears again, so each
                // player must appear only once across both maps.
                result.wormCounts.Add(new PlayerId(one.Key.roleId, one.Key.serverId), one.Value);
            }

            this.SetFinishAccept(result);
        }
    }
}
