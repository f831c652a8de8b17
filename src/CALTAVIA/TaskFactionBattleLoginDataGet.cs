/*
 * Fetches the faction battle login data with an empty request and copies the fields of the reply's
 * GFactionBattleLoginData into a flat Result under new names. No conversion or defaulting happens:
 * each of the nine values is assigned exactly as it was received.
 */
using System.Collections.Generic;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class TaskFactionBattleLoginDataGet: NetworkCommitTask
    {
        public class Result
        {
            /// <summary>
            /// 门派战跨服报名资格
            /// </summary>
            public bool CrossServerQualified { get; set; }

            /// <summary>
            /// 门派战跨服资格是否已经查看过(红点)
            /// </summary>
            public bool CrossServerViewed { get; set; }

            /// <summary>
            /// 门派战报是否已经查看过(红点)
            /// </summary>
            public bool ReportViewed { get; set; }

            /// <summary>
            /// 门派战已经使用次数
            /// </summary>
            public int UsedBattleCount { get; set; }

            /// <summary>
            /// 门派战已经购买次数
            /// </summary>
            public int BoughtBattleCount { get; set; }

            /// <summary>
            /// 门派战个人战报(红点)
            /// </summary>
            public bool HasNewBattleRecord { get; set; }

            /// <summary>
            /// 门派战资源点栏位(红点)
            /// </summary>
            public bool ResourcePointSlotAvailable { get; set; }

            /// <summary>
            /// 门派战当日最高积分
            /// </summary>
            public int PeakScoreToday { get; set; }

            /// <summary>
            /// 门派战已解锁的成就
            /// </summary>
            public List<int> AchievementObtained { get; set; }
        }

        protected override void RemoteTaskBegin()
        {
            var p = new FactionBattleGetLoginData();
            this.Send(p);
        }

        private void OnFactionBattleGetLoginData_Re(FactionBattleGetLoginData_Re p)
        {
            // Every Result field is read from this one nested object of the reply.
            GFactionBattleLoginData data = p.faction_battle_login_data;
            var result = new Result();
            result.CrossServerQualified = data.faction_battle_is_cross_server;
            // TaskFactionWarGetCrossServerList sends a request field with this same name,
            // faction_battle_cross_server_red_dot_disappear.
            result.CrossServerViewed = data.faction_battle_cross_server_red_dot_disappear;
            // TaskFactionWarReports sends a request field with this same name,
            // faction_battle_end_history_info_get.
            result.ReportViewed = data.faction_battle_end_history_info_get;
            result.UsedBattleCount = data.faction_battle_today_combat_time;
            result.BoughtBattleCount = data.faction_battle_today_buy_time;
            result.HasNewBattleRecord = data.faction_battle_red_dot_battle_record;
            result.ResourcePointSlotAvailable = data.faction_battle_red_dot_empty_fort_position;
            result.PeakScoreToday = data.faction_battle_today_score_peak;
            // The list object from the reply is stored as it is, so the Result and the message
            // share the same list.
            result.AchievementObtained = data.faction_battle_achievement_obtain;
            this.SetFinishAccept(result);
        }
    }
}
