/*
 * Fetches extended troop info for a player. The request is built once in the constructor and only
 * sent in RemoteTaskBegin, so the same-server check uses the server state at the time of
 * construction.
 */
using LANRAREL.Realm;
using CALTAVIA;

namespace CALTAVIA
{
    public class TaskRoleRoleInfoGet : NetworkCommitTask
    {
        public class Result
        {
            public DataRemotePlayerExtendedTroop Player { get; set; }
        }

        private LANRAREL.Realm.RoleRoleInfoGet p;

        public TaskRoleRoleInfoGet(PlayerId playerId)
        {
            p = new LANRAREL.Realm.RoleRoleInfoGet();
            // roleId is sent only for a player on the same server, and is 0 otherwise; roleIdNew
            // always holds both ids.
            p.roleId = Bean<ServerMan>.Instance.IsSameServer(playerId) ? playerId.roleId : 0;
            p.roleIdNew = new GServerRoleId() { roleId = playerId.roleId, serverId = playerId.serverId };
        }

        protected override void RemoteTaskBegin()
        {
            Send(p, true, false);
        }

        void OnRoleRoleInfoGet_Re(LANRAREL.Realm.RoleRoleInfoGet_Re p)
        {
            Result res = new Result();

            res.Player = NetDataUtil.ToDataRemotePlayerExtendedTroop(p.roleInfo);

            SetFinishAccept(res);
        }
    }
}
