/*
 * Fills one ranking-list row and accepts rows only for arena ranking data. Each row shows the
 * name, value1 and the daily bonus icons configured for the row's rank.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIArenaRankItem : GUICommonTopRankListItem
    {
        public UILabel field3;
        public UIUnifiedIcon[] awards;
        protected override bool HookRightItemForData( DataRank d)
        {
            return d.rankingType == RankingType.RankingArena;
        }

        protected override void SetFirstFiledFollowingData(DataRank dataRank)
        {
            //  set ui
            field2.SetTextEx(dataRank.name);

            field3.SetTextEx(dataRank.value1.ToString());

            var config = ArenaTools.GetFitRankEveryConfig(dataRank.rank);
            if (config != null)
            {
                // Stops at the shorter of the icon and bonus arrays, so any extra icons keep their
                // previous content.
                for (int i = 0; i < awards.Length && i < config.every_day_bonuses.Length; i++)
                    awards[i].ShowEx(config.every_day_bonuses[i]);
            }

        }
    }
}
