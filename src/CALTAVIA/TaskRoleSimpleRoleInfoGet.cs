/*
 * Fetches troop info for a player and also reports whether cross-server is open. The request is
 * built in the constructor, so the same-server check happens at construction, not at send time.
 */
using LANRAREL.Realm;
using CALTAVIA;

namespace CALTAVIA
{
    public class TaskRoleSimpleRoleInfoGet : NetworkCommitTask
    {
        public class Result
        {
            public DataRemotePlayerTroop Player { get; set; }
        }

        private LANRAREL.Realm.RoleSimpleRoleInfoGet p;

        public TaskRoleSimpleRoleInfoGet(PlayerId playerId)
        {
            p = new LANRAREL.Realm.RoleSimpleRoleInfoGet();
            // roleId is filled only for a player on the same server, and is 0 otherwise; roleIdNew
            // always carries the role id and the server id.
            p.roleId = Bean<ServerMan>.Instance.IsSameServer(playerId) ? playerId.roleId : 0;
            p.roleIdNew = new GServerRoleId() { roleId = playerId.roleId, serverId = playerId.serverId };
        }

        protected override void RemoteTaskBegin()
        {
            Send(p, true, false);
        }

        void OnRoleSimpleRoleInfoGet_Re(LANRAREL.Realm.RoleSimpleRoleInfoGet_Re p)
        {
            Result res = new Result();

            res.Player = NetDataUtil.ToDataRemotePlayerTroop(p.roleInfo);
            // The reply's isCrossServerOpen flag is copied onto the converted player after the
            // conversion.
            res.Player.HasXedServer = p.isCrossServerOpen;

            SetFinishAccept(res);
        }
    }
}
