/*
 * Fetches basic info for a role identified by role id and server id, and converts the reply with
 * NetDataUtil.ToDataRemotePlayer.
 */
using LANRAREL.Realm;
using CALTAVIA;

namespace CALTAVIA
{
    public class TaskRoleBasicRoleInfoGet : NetworkCommitTask
    {
        public class Result
        {
            public DataRemotePlayer playerInfoBase;
        }

        private long roleId;
        private int serverId;

        public TaskRoleBasicRoleInfoGet(long roleId, int serverId)
        {
            this.roleId = roleId;
            this.serverId = serverId;
        }

        protected override void RemoteTaskBegin()
        {
            RoleBasicRoleInfoGet p = new RoleBasicRoleInfoGet();
            int currServerId = Bean<ServerMan>.Instance.GetCurrentServerId();
            // roleId is filled only when the server id is 0 or the current server, and is 0
            // otherwise; roleIdNew always carries both ids. For example, role 42 on server 3,
            // requested while on server 5, sends roleId 0.
            p.roleId = (serverId == 0 || serverId == currServerId) ? roleId : 0;
            p.roleIdNew = new GServerRoleId() { roleId = this.roleId, serverId = this.serverId };
            Send(p, true, false);
        }

        void OnRoleBasicRoleInfoGet_Re(RoleBasicRoleInfoGet_Re p)
        {
            Result res = new Result();

            res.playerInfoBase = NetDataUtil.ToDataRemotePlayer(p.roleInfo);

            SetFinishAccept(res);
        }
    }
}
