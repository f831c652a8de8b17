/*
 * Fills one joy-card ranking row with name and value text, then with reward icons for the row's
 * rank. The icons come from the normal or hard joy-card award table for the manager's current
 * ActivityID. GetBonuses returns a pooled TempList, which SetFirstFiledFollowingData fills icons
 * from and then disposes.
 */
using System;
using System.Collections.Generic;
using CALTAVIA.Unity;
using Unique;

namespace CALTAVIA.Game
{
    public class GUIJoyCardRankingListItem : GUICommonTopRankListItem
    {
        public UILabel field3;
        public UIUnifiedIcon[] field4;
        /// <summary>
        /// Claims rows of the elite and normal joy-card ranking types only.
        /// </summary>
        protected override bool HookRightItemForData(DataRank d)
        {
            return d.rankingType == RankingType.RankingFortuneJoycardElite ||
                d.rankingType == RankingType.RankingFortuneJoycardNormal;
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

            TempList<ConfBonus> rankingltBonuses;

            // All icons are hidden first, so a row whose type matches no case, or whose rank has
            // no award, shows none.
            for (int i = 0; i < field4.Length; ++i)
            {
                field4[i].SetActive(false);
            }

            rankingltBonuses = null;
            switch (dataRank.rankingType)
            {
                case RankingType.RankingFortuneJoycardNormal:
                    rankingltBonuses = GetBonuses<ConfFortuneJoyCardNormalRankingAward>(dataRank);
                    break;
                // The elite type reads the hard award table.
                case RankingType.RankingFortuneJoycardElite:
                    rankingltBonuses = GetBonuses<ConfFortuneJoyCardHardRankingAward>(dataRank);
                    break;
            }

            if (null != rankingltBonuses)
            {
                for (int i = 0; i < rankingltBonuses.Count; ++i)
                {
                    field4[i].SetActive(true);
                    field4[i].ShowEx(rankingltBonuses[i]);
                }

                // The list was allocated by TempList.Alloc in GetBonuses, and the caller releases
                // it once the icons are set.
                rankingltBonuses.Dispose();
            }
        }

        /// <summary>
        /// Collects the activity's award rows and sorts them by min_rank ascending. It returns the
        /// bonuses of the first row whose min_rank is at least the rank, or null when no row
        /// qualifies. With min_rank values 1, 3, 10, rank 5 gets the bonuses of the 10 row and rank
        /// 12 gets null.
        /// </summary>
        TempList<ConfBonus> GetBonuses<TRankingAward>(DataRank rank) where TRankingAward : ConfFortuneJoyCardRankingAward
        {
            // 2. get ranking list item 
            TempList<ConfBonus> rankingltBonuses = TempList<ConfBonus>.Alloc();
            rankingltBonuses.Clear();
            var elites = Config.ReadFullDict<TRankingAward>().Values.GetEnumerator();
            // The sort buffer is also pooled and is released by the using block; the returned list
            // is not released here.
            using (TempList<TRankingAward> sortElites = TempList<TRankingAward>.Alloc())
            {
                sortElites.Clear();
                while (elites.MoveNext())
                {

                    if (null != elites.Current && elites.Current.activity_id == Bean<TopRankingListMan>.Instance.ActivityID)
                        sortElites.Add(elites.Current);
                }

                sortElites.Sort(SortRank);

                for (int i = 0; i < sortElites.Count; ++i)
                {
                    if (sortElites[i].min_rank < rank.rank)
                    {
                        continue;
                    }
                    rankingltBonuses.AddRange(sortElites[i].bonuses);

                    return rankingltBonuses;
                }
                
            }

            return null;
        }

        /// <summary>
        /// Orders rows by ascending min_rank, with equal values comparing as 0.
        /// </summary>
        int SortRank(ConfFortuneJoyCardRankingAward l, ConfFortuneJoyCardRankingAward r)
        {
            if (l.min_rank < r.min_rank) return -1;

            return l.min_rank > r.min_rank ? 1 : 0;
        }
    }
}
