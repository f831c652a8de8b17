/*
 * Fetches extended troop info for a role on a given server. Unlike TaskRoleRoleInfoGet, it sends
 * the role id and server id exactly as given, with no same-server check, and converts the reply
 * with ToDataRemotePlayerExtendedTroop.
 */
using LANRAREL.Realm;
using CALTAVIA;

namespace CALTAVIA
{
    public class TaskServerRoleRoleInfoGet : NetworkCommitTask
    {
        public class Result
        {
            public DataRemotePlayerExtendedTroop Player { get; set; }
        }

        private readonly long roleId;
        private readonly int serverId;

        public TaskServerRoleRoleInfoGet(long roleId, int serverId)
        {
            this.roleId = roleId;
            this.serverId = serverId;
        }

        protected override void RemoteTaskBegin()
        {
            ServerRoleRoleInfoGet info = new ServerRoleRoleInfoGet();
            info.roleId = roleId;
            info.serverId = serverId;
            Send(info, true, false);
        }

        void OnServerRoleRoleInfoGet_Re(ServerRoleRoleInfoGet_Re p)
        {
            Result res = new Result();

            res.Player = NetDataUtil.ToDataRemotePlayerExtendedTroop(p.roleInfo);

            SetFinishAccept(res);
        }
    }
}
