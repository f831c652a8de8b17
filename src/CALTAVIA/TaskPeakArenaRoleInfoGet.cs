/*
 * Fetches another player's peak arena defense info by role id and server id. The reply's defense
 * team and title are combined with the requested PlayerId into a DataRemotePlayerTopArenaTroop for
 * the Result.
 */
using CALTAVIA;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class TaskPeakArenaRoleInfoGet : NetworkCommitTask
    {
        public class Result
        {
            public DataRemotePlayerTopArenaTroop Player { get; set; }
        }

        private PlayerId playerId;

        public TaskPeakArenaRoleInfoGet(PlayerId playerId)
        {
            this.playerId = playerId;
        }

        protected override void RemoteTaskBegin()
        {
            PeakArenaGetRoleInfo p = new PeakArenaGetRoleInfo();
            p.target = playerId.roleId;
            p.serverId = playerId.serverId;
            Send(p, true, false);
        }

        void OnPeakArenaGetRoleInfo_Re(PeakArenaGetRoleInfo_Re p)
        {
            Result res = null;
            DataRemotePlayerTopArenaTroop player = null;
            // The player in the result is identified by the requested playerId, not by any value
            // from the reply.
            player = NetDataUtil.ToDataRemotePlayerTopArenaTroop(playerId, p.defenseTeam, p.title);
            res = new Result();
            res.Player = player;
            SetFinishAccept(res);
        }
    }
}
