/*
 * Holds team dungeon progress: play counts per dungeon, the dungeons passed, the dungeons whose
 * first-pass reward was claimed, a total and the last selection. SetData takes over another
 * instance's values, and Clear drops only the play counts.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CALTAVIA
{
    // 组队迷宫消息

    public class DataTeamDungeonRun
    {
        /// <summary>
        /// 每个迷宫的挑战次数
        /// </summary>
        public Dictionary<int, int> playTimesDict { get; set; }
        /// <summary>
        /// 已经通关过的迷宫
        /// </summary>
        public List<int> teamDungeonHasPass { get; set; }

        /// <summary>
        /// 已经领取过首通奖励的迷宫
        /// </summary>
        public List<int> teamDungeonHasObatinFirstPassReward { get; set; }

        /// <summary>
        /// 组队迷宫总战力
        /// </summary>
        public int team_dungeon_total_count;
        /// <summary>
        /// 上次选择的迷宫 null为无
        /// </summary>
        public ConfTeamDungeon selectedTeamDungeon { get; set; }

        /// <summary>
        /// Collections are assigned by reference, so this object and income share them afterwards.
        /// selectedTeamDungeon is not copied.
        /// </summary>
        public void SetData(DataTeamDungeonRun income)
        {
            playTimesDict = income.playTimesDict;
            teamDungeonHasPass = income.teamDungeonHasPass;
            teamDungeonHasObatinFirstPassReward = income.teamDungeonHasObatinFirstPassReward;
            team_dungeon_total_count = income.team_dungeon_total_count;
        }

        public void Clear()
        {
            // Only the play counts are cleared. The pass lists, the total and the selection keep
            // their values.
            playTimesDict = null;
        }

        public void SetTeamDungeonFirstAwardObtained(int teamDungeonId)
        {
            // Nothing is added when the list was never assigned, and ids are not checked for
            // duplicates.
            if (teamDungeonHasObatinFirstPassReward != null)
                teamDungeonHasObatinFirstPassReward.Add(teamDungeonId);
        }
    }
}
