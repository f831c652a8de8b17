/*
 * Builds the faction ranking list from a rank-list message and pushes it into the FactionWarMan
 * singleton. Flag names are first set up from the raw message. Then each rank row is converted in
 * order, the list becomes FactionWarMan's RankingList, and the player's own faction's occupied
 * cities are derived from it. Dispose does nothing.
 */
using System;
using System.Collections.Generic;
using LANRAREL;
using LANRAREL.Common;
using LANRAREL.Realm;

namespace CALTAVIA
{
	// 阵营战 排行榜
	public class DataFactionWarRankingList : IDisposable
	{
		public List<DataFactionWarRank> rankList = new List<DataFactionWarRank>();

        public DataFactionWarRankingList(MarshalData marshalData)
        {
            // This local shadows the rankList field; the field is reached through this.rankList
            // below.
            GFactionBattleDataNotifyFactionRankList rankList = (marshalData as GFactionBattleDataNotifyFactionRankList);

            Bean<FactionWarMan>.Instance.InitFactionFlagIdNames(rankList);

            for (int i = 0; i < rankList.rankList.Count; i++)
            {
                this.rankList.Add (new DataFactionWarRank (rankList.rankList[i]));
            }

            Bean<FactionWarMan>.Instance.RankingList = this.rankList;

            Bean<FactionWarMan>.Instance.SetMyFactionOccupiedCities(this.rankList);
        }

         public void Dispose()
         {
         }
	}

}
