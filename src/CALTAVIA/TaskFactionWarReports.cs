/*
 * Fetches faction battle reports and finishes with the reply's list of group conclusion data as
 * received; the request carries the caller's viewed flag.
 */
using System.Collections.Generic;
using LANRAREL.Realm;

namespace CALTAVIA
{
    // 获取门派战战报
    public class TaskFactionWarReports : NetworkCommitTask
    {
        /// <summary>
        /// Sent as faction_battle_end_history_info_get, the field that
        /// TaskFactionBattleLoginDataGet reads into ReportViewed.
        /// </summary>
        private bool reportViewed;

        public TaskFactionWarReports(bool reportViewed)
        {
            this.reportViewed = reportViewed;
        }

        protected override void RemoteTaskBegin()
        {
            FactionBattleGetHistoryInfo sent = new FactionBattleGetHistoryInfo();
            sent.faction_battle_end_history_info_get = reportViewed;
            this.Send(sent);
        }


        private void OnFactionBattleGetHistoryInfo_Re(FactionBattleGetHistoryInfo_Re p)
        {
            Result result = new Result();
            // The list from the reply is kept by reference.
            result.groups = p.groups;

            this.SetFinishAccept(result);
        }

        public class Result
        {
            public List<GFactionBattleGroupConclusionData> groups;
        }
    }
}
