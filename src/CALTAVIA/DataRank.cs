namespace CALTAVIA
{
    // 排行信息


    public class DataRank
    {
        /// <summary>
        /// One row of a leaderboard; value1, value2 and extraId carry meanings that depend on the
        /// ranking type.
        /// </summary>
        public RankingType rankingType = RankingType.RankingArena;    // 排行类型

        public long id = 0;            // 玩家id
        public int rank = 0;           // 名次
        public int old_rank = 0;          //旧名次

        public int level = 0;          // 玩家等级
        public string name = "";       // 玩家名字
        public long value = 0;         // 排行值
        public long value1 = 0;        // 附带值1
        public long value2 = 0;        // 附带值2

        public long extraId = 0;                 // 公会 id、小队id
        public string extraName = "";            // 公会名、小队名
    }
}
