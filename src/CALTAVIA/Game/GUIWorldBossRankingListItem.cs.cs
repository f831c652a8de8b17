/*
 * Renders one row of the world-boss ranking list by putting the entry's name and value into labels
 * and filling the reward icons from the ConfWorldBossRankingReward config. GetBonuses copies every
 * reward tier into a pooled list and sorts it with SortRank. It then returns the bonuses of the
 * first tier whose min_rank is at or above the entry's rank, in a new pooled list that the caller
 * must dispose.
 */
namespace CALTAVIA.Game
{
    using System;
    using Unique;
    using CALTAVIA.Unity;
    using System.Collections.Generic;

    public class GUIWorldBossRankingListItem:GUICommonTopRankListItem
    {
        public UILabel field3;
        public UIUnifiedIcon[] field4;

        protected override bool HookRightItemForData(DataRank d)
        {
            return d.rankingType ==RankingType.RankingWorldBoss;
        }
        
        protected override  void SetFirstFiledFollowingData(DataRank dataRank)
        {
            // An empty name is passed on as null, the same as a missing one.
            field2.SetTextEx(dataRank.name.IsNullOrEmpty() ? null : dataRank.name);
            field3.SetTextEx(dataRank.value);

            // Every icon is hidden first, so icons set by an earlier call are not left showing
            // when this entry has fewer bonuses.
            for (int i = 0; i < field4.Length; i++)
            {
                field4[i].SetActive(false);
            }
            if (RankingType.RankingWorldBoss ==dataRank.rankingType)
            {
                // The pooled list from GetBonuses is released when this block ends, after the
                // icons have been filled.
                using (var bonusesLst = GetBonuses(dataRank))
                {
                    for (int i = 0; i < bonusesLst.Count; i++)
                    {
                        field4[i].SetActive(true);
                        field4[i].ShowEx(bonusesLst[i]);
                    }
                }
            }
            else
            {
                LogMan.Warning("GUIWorldBossRankingListItem, SetFirstFiledFollowingData: wrong rankingtype: {0}", dataRank.rankingType);
            }
        }

        private TempList<ConfBonus> GetBonuses(DataRank rank)
        {
            // The list is cleared right after Alloc so the result starts empty.
            var bonusList = TempList<ConfBonus>.Alloc();
            bonusList.Clear();
            var dic = Config.ReadFullDict<ConfWorldBossRankingReward>();
            var rewardTor = dic.Values.GetEnumerator(); ;

            using (var rewardList = TempList<ConfWorldBossRankingReward>.Alloc())
            {
                while (rewardTor.MoveNext())
                {
                    rewardList.Add(rewardTor.Current);
                }
                // Sorting ascending by min_rank makes the first match the smallest min_rank that
                // still covers the rank.
                rewardList.Sort(SortRank);

                for (int i = 0; i < rewardList.Count; i++)
                {
                    // With tiers at min_rank 1, 3 and 10 and rank 5, tiers 1 and 3 are skipped and
                    // tier 10 matches. Rank 11 matches nothing and returns an empty list.
                    if(rewardList[i].min_rank >= rank.rank)
                    {
                        bonusList.AddRange(rewardList[i].bonuses);
                        break;
                    }
                }
            }

            bonusList.TrimExcess();
            return bonusList;
        }

        /// <summary>
        /// Orders tiers ascending by min_rank and returns 0 for equal values.
        /// </summary>
        private int SortRank(ConfWorldBossRankingReward l, ConfWorldBossRankingReward r)
        {
            if (l.min_rank < r.min_rank)
            {
                return -1;
            }
            else if (l.min_rank > r.min_rank)
            {
                return 1;
            }
            return 0;
        }
    }
}
