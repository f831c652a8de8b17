/*
 * Fills one lucky-board ranking row with name, value and reward icons from the normal or elite
 * lucky-board table for the manager's current ActivityID. It uses the same threshold search as the
 * draw-hero row but reads the activity id from the manager rather than from Lua.
 */
using CALTAVIA.Unity;
using Unique;

namespace CALTAVIA.Game
{
    public class GUILuckyBoardRankingListItem : GUICommonTopRankListItem
    {
        public UILabel field3;
        public UIUnifiedIcon[] field4;
        /// <summary>
        /// Returns false for every row.
        /// </summary>
        protected override bool HookRightItemForData(DataRank d)
        {
            return false;
        }

        protected override void SetFirstFiledFollowingData(DataRank dataRank)
        {
            if (dataRank.name.IsNullOrEmpty())
            {
                field2.SetTextEx(Bean<TopRankingListMan>.Instance.noValueFieldStr);
                field3.SetTextEx(Bean<TopRankingListMan>.Instance.noValueFieldStr);
            }
            else
            {
                field2.SetTextEx(dataRank.name.IsNullOrEmpty() ? null : dataRank.name);
                field3.SetTextEx(dataRank.value);
            }

            ConfBonus[] rankingltBonuses;
            // Icons are cleared before filling, so unused slots stay hidden.
            for (int i = 0; i < field4.Length; ++i)
            {
                field4[i].SetActive(false);
            }

            rankingltBonuses = null;
            
            // Any type other than the normal lucky board reads the elite table.
            if (dataRank.rankingType == RankingType.RankingFortuneNormalLuckyBoard)
            {
                rankingltBonuses = GetBonuses<ConfLuckyBoardNormalRankingList>(dataRank);
            }
            else
            {
                rankingltBonuses = GetBonuses<ConfLuckyBoardEliteRankingList>(dataRank);
            }

            for (int i = 0; rankingltBonuses != null && i < rankingltBonuses.Length; ++i)
            {
                field4[i].SetActive(true);
                field4[i].ShowEx(rankingltBonuses[i]);
            }
        }

        /// <summary>
        /// Walks the table in dictionary order, keeping the bonuses of each row for the activity
        /// and stopping at the first whose rankThreshold is at least the rank. A rank past the last
        /// threshold gets the last matching row's bonuses, and with no matching row the result is
        /// null.
        /// </summary>
        ConfBonus[] GetBonuses<TRankingList>(DataRank dataRank) where TRankingList : ConfLuckyBoardRankingList
        {
            ConfBonus[] rankingltBonuses = null;

            // 2. get ranking list item 
            var elites = Config.ReadFullDict<TRankingList>().Values.GetEnumerator();
            while (elites.MoveNext())
            {
                if (elites.Current.activity_id == Bean<TopRankingListMan>.Instance.ActivityID)
                {
                    rankingltBonuses = elites.Current.bonuses;

                    if (elites.Current.rankThreshold >= dataRank.rank)
                    {
                        break;
                    }
                }
            }
            
            return rankingltBonuses;

        }
    }
}
