/*
 * Requests one ranking table and converts the reply into a DataRankList instead of a nested
 * Result. The constructor stores the role, faction, ranking types, activity id, table size and
 * extra id. RemoteTaskBegin converts both ranking types to the server's form through
 * TopRankingListMan and chooses which id to send. The reply handler then tags every converted
 * entry, including the caller's own, with RankType.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class TaskTopRankingList : NetworkCommitTask
    {
        private long roleid;
        private long factionId;

        private RankingType globalType;
        private RankingType localType;
        private int activityId;
        private int extraId;
        private int topN;
        /// <summary>
        /// Falls back to the local type only when the global type is RankingGlobalEnd. For example,
        /// globalType RankingGlobalEnd with any local type yields the local type, while any other
        /// global type is returned unchanged.
        /// </summary>
        public RankingType RankType { get { return globalType == RankingType.RankingGlobalEnd ? localType : globalType; } }
        public int TopN
        {
            get
            {
                return topN;
            }
        }

        public TaskTopRankingList(long roleid, long factionId, int version, RankingType globalType, RankingType localType, int activityId, int topN, int _extraId)
        {
            this.roleid = roleid;
            this.factionId = factionId;

            this.globalType = globalType;
            this.localType = localType;
            this.activityId = activityId;
            this.topN = topN;
            this.extraId = _extraId;
        }

        protected override void RemoteTaskBegin()
        {
            TopTableList send = new TopTableList();
            send.ranktype = Bean<TopRankingListMan>.Instance.ConvertGlobalRankTypeAtServer(this.globalType);
            send.ranktype2 = Bean<TopRankingListMan>.Instance.ConvertLocalRankTypeAtServer(this.localType);
            send.max = this.topN;
            // A nonzero activity id is sent as the id. Otherwise a local type of 0 sends the role
            // id, and any other local type sends the faction id.
            if (activityId == 0)
            {
                send.id = this.localType == 0 ? this.roleid : this.factionId;
            }
            else
            {
                send.id = this.activityId;
            }
            send.extra_id = extraId;
            Send(send);
        }

        private void OnTopTableList_Re(TopTableList_Re p)
        {
            List<DataRank> rankList = new List<DataRank>();
            for (int i = 0; i < p.rank_list.Count(); ++i)
            {
                DataRank rank = NetDataUtil.ToDataRank(p.rank_list[i]);
                rank.rankingType = this.RankType;
                rankList.Add(rank);
            }
            DataRank my = NetDataUtil.ToDataRank(p.my);
            my.rankingType = this.RankType;
            DataRankList dataRankList = new DataRankList();
            dataRankList.version = p.version;
            dataRankList.my = my;
            dataRankList.rank_list = rankList;
            SetFinishAccept(dataRankList);
        }
    }
}
