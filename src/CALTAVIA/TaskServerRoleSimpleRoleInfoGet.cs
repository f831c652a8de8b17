/*
 * Fetches troop info for a role on a given server, sending both ids exactly as given. Unlike
 * TaskRoleSimpleRoleInfoGet, it does not set HasXedServer on the converted player.
 */
using LANRAREL.Realm;
using CALTAVIA;

namespace CALTAVIA
{
    public class TaskServerRoleSimpleRoleInfoGet : NetworkCommitTask
    {
        public class Result
        {
            public DataRemotePlayerTroop Player { get; set; }
        }

        private readonly long roleId;
        private readonly int serverId;

        public TaskServerRoleSimpleRoleInfoGet(long roleId, int serverId)
        {
            this.roleId = roleId;
            this.serverId = serverId;
        }

        protected override void RemoteTaskBegin()
        {
            ServerRoleSimpleRoleInfoGet info = new ServerRoleSimpleRoleInfoGet();
            info.roleId = roleId;
            info.serverId = serverId;
            Send(info, true, false);
        }

        void OnServerRoleSimpleRoleInfoGet_Re(ServerRoleSimpleRoleInfoGet_Re p)
        {
            Result res = new Result();
            res.Player = NetDataUtil.ToDataRemotePlayerTroop(p.roleInfo);

            SetFinishAccept(res);
        }
    }
}
