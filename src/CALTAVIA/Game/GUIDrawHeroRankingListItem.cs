/*
 * Fills one draw-hero ranking row with the name and value text, then with up to field4.Length
 * reward icons from the normal or elite draw-hero reward table. GetBonuses asks Lua which
 * draw-hero activity is currently open. From that activity's table rows it picks the reward set
 * whose rank threshold covers the row's rank.
 */
using System;
using CALTAVIA.Unity;
using Unique;

namespace CALTAVIA.Game
{
    public class GUIDrawHeroRankingListItem : GUICommonTopRankListItem
    {
        public UILabel field3;
        public UIUnifiedIcon[] field4;
        /// <summary>
        /// Claims rows of the elite and normal draw-hero ranking types only.
        /// </summary>
        protected override bool HookRightItemForData(DataRank d)
        {
            return d.rankingType == RankingType.RankingFortuneEliteDrawHero ||
                d.rankingType == RankingType.RankingFortuneNormalDrawHero;
        }

        protected override void SetFirstFiledFollowingData(DataRank dataRank)
        {
            // A row with no name shows the manager's no-value string in both text fields, as
            // happens for the padding rows the inner ranking list adds.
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
            // Every type other than the normal one reads the elite table.
            if (dataRank.rankingType == RankingType.RankingFortuneNormalDrawHero)
            {
                rankingltBonuses = GetBonuses<ConfDrawHeroNormalRankingList>(dataRank);
            }
            else
            {
                rankingltBonuses = GetBonuses<ConfDrawHeroEliteRankingList>(dataRank);
            }

            if (rankingltBonuses != null)
            {
                int i;
                for (i = 0; i < rankingltBonuses.Length; ++i)
                {
                    field4[i].SetActive(true);
                    field4[i].ShowEx(rankingltBonuses[i]);
                }

                // Icons past the last bonus are hidden.
                for (; i < field4.Length; ++i)
                {
                    field4[i].SetActive(false);
                }
            }
        }

        ConfBonus[] GetBonuses<TRankingList>(DataRank dataRank) where TRankingList : ConfLuckyBoardRankingList
        {
            ConfBonus[] rankingltBonuses = null;

            // 1. get activity id
            var results = Bean<LuaMan>.Instance.CallStaticLuaFunc("FF.ActivityMan", "GetCurrentOpenedActivityId", ActivityType.ACTIVITY_DRAW_HERO);
            
            // Only a single result that is not -1 counts as an opened activity; anything else
            // returns null.
            if (null != results && 1 == results.Length && -1 != Convert.ToInt32(results[0]))
            {
                int activityId = Convert.ToInt32(results[0]);
              
                // 2. get ranking list item 
                var normalRankingls = Config.ReadFullDict<TRankingList>().Values.GetEnumerator();
               
                // The activity's rows are visited in dictionary order, and each match overwrites
                // the result. The loop stops at the first row whose rankThreshold is at least the
                // rank. With thresholds 3, 10, 50 in that order, rank 7 gets the bonuses of the 10
                // row. Rank 80 matches no threshold and ends with the bonuses of the 50 row.
                while (normalRankingls.MoveNext())
                {
                    if (null != normalRankingls.Current && normalRankingls.Current.activity_id == activityId)
                    {
                        rankingltBonuses = normalRankingls.Current.bonuses;

                        if (normalRankingls.Current.rankThreshold >= dataRank.rank)
                        {
                            break;
                        }
                    }
                }
                
                return rankingltBonuses;
            }

            return null;

        }
    }
}
