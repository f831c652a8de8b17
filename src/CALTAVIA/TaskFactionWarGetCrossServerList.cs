/*
 * Fetches the faction battle cross-server list and finishes with the reply's
 * GFactionCrossServerFaction list unchanged. The request also carries the caller's red dot flag.
 */
using System.Collections.Generic;
using LANRAREL.Realm;

namespace CALTAVIA
{
    // 获取门派战跨服列表
    public class TaskFactionWarGetCrossServerList: NetworkCommitTask
    {
        /// <summary>
        /// Sent as faction_battle_cross_server_red_dot_disappear, the field that
        /// TaskFactionBattleLoginDataGet reads into CrossServerViewed.
        /// </summary>
        private bool crossServerRedDotDisappear = false;

        public TaskFactionWarGetCrossServerList(bool crossServerRedDotDisappear)
        {
            this.crossServerRedDotDisappear = crossServerRedDotDisappear;
        }

        protected override void RemoteTaskBegin()
        {
            FactionBattleCrossServerListGet sent = new FactionBattleCrossServerListGet();
            sent.faction_battle_cross_server_red_dot_disappear = crossServerRedDotDisappear;
            this.Send(sent);
        }

        private void OnFactionBattleCrossServerListGet_Re(FactionBattleCrossServerListGet_Re p)
        {
            Result result = new Result();
            // The reply's list object itself is stored, not a copy.
            result.serverList = p.serverList;

            this.SetFinishAccept(result);
        }

        public class Result
        {
            public List<GFactionCrossServerFaction> serverList;
        }
    }
}
