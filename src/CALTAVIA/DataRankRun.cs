/*
 * Caches one ranking list per ranking type and keeps a cached list until an incoming list carries
 * a strictly higher version. Every update stamps the cached list with the current time from
 * TimeMan, whether the incoming list was accepted or not. ExpireAllRankingList zeroes those times
 * but keeps every list. Version reads and writes accept uncached types: reads return 0 and writes
 * do nothing.
 */
using LANRAREL.Realm;
using System.Collections.Generic;

namespace CALTAVIA
{
    // 排行运行数据


    public class DataRankRun
    {
        private void DebugError(RankingType rankType, DataRankList ranklist)
        {
            if(ranklist.rank_list.Count == 0)
            {
            }
        }

        public void Clear()
        {
            ranklist.Clear();
        }

        // 检测是否有新数据，如果是更新
        public void UpdateRankList(RankingType rankType, DataRankList newDataRankList)
        {
            // Example: with cached version 5, an incoming version 5 leaves the cached list in
            // place, while version 6 replaces it. In both cases the time stamp below is updated.
            if (ranklist.ContainsKey(rankType))
            {
                DataRankList rankList = ranklist[rankType];
                if (rankList.version < newDataRankList.version)
                {
                    DebugError(rankType, newDataRankList);
                    ranklist[rankType] = newDataRankList;
                }
            }
            else
            {
                DebugError(rankType, newDataRankList);
                ranklist.Add(rankType, newDataRankList);
            }
            // This runs on both branches, so the stored list, new or kept, is marked as just
            // refreshed.
            ranklist[rankType].time = Bean<TimeMan>.Instance.Now;
        }

        // 获得排行数据
        public DataRankList GetRankData(RankingType rankType)
        {
            if (ranklist.ContainsKey(rankType))
            {
                return ranklist[rankType];
            }
            return null;
        }

        // 获得版本号
        public int GetVersion(RankingType rankType)
        {
            DataRankList ranklist = GetRankData(rankType);
            return ranklist == null ? 0 : ranklist.version;
        }

        // 设置版本号
        public void SetVersion(RankingType rankType, int version)
        {
            DataRankList ranklist = GetRankData(rankType);
            // No list is created for an uncached type, so a version set here is lost until
            // UpdateRankList adds a list.
            if (ranklist != null)
                ranklist.version = version;
        }

        public void ExpireAllRankingList()
        {
            foreach(var pair in ranklist)
            {
                // Only the time changes. Lists and versions stay, so a later update with the same
                // version still does not replace them.
                pair.Value.time = 0;
            }
        }
        private Dictionary<RankingType, DataRankList> ranklist = new Dictionary<RankingType, DataRankList>(RankingTypeEqualityComparer.Instance);
    }
}
