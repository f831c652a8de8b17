/*
 * Holds one ranking board: the player's own entry, the list of entries, a version and a local
 * refresh time.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
    // 排行列表


    public class DataRankList
    {
        public DataRank my;                           // 自己的
        public List<DataRank> rank_list;              // 排行榜
        public int version = 0;                         // 排行榜的版本号
        public long time;                             // 本地的刷新时间
        public void Reset()
        {
            version = 0;
            // Reset uses my and rank_list without null checks, so both must be assigned before it
            // is called.
            my.rank = 0;
            rank_list.Clear();
            time = Bean<TimeMan>.Instance.Now;
        }
    }
}
