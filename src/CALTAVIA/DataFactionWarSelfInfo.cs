/*
 * Builds the player's own faction-war snapshot from a server notification and publishes it to the
 * shared FactionWarMan instance. The constructor copies the resource-point limit, today's score,
 * grade index and rank, pushes grade and score into the manager, converts each occupied fort into
 * a position record, and finally registers itself as the manager's SelfInfo.
 */
namespace CALTAVIA
{
    using LANRAREL.Common;
    using LANRAREL.Realm;
    using System.Collections.Generic;

    /// <summary>
    /// 势力战自己的信息缓存，包含占领资源点上限、今日积分
    /// </summary>
    public class DataFactionWarSelfInfo : System.IDisposable
    {
        public int resourcePtLimit;
        public int scoreToday;
        public int gradeIndex;
        public int myRank;
        public List<DataFactionWarResrcPtPosition> occupiedResrcPts = new List<DataFactionWarResrcPtPosition>();

        public DataFactionWarSelfInfo(MarshalData marshalData)
        {
            var protoData = marshalData as GFactionBattleDataNotifySelfInfo;
            this.resourcePtLimit = protoData.fortLimit;
            this.scoreToday = protoData.scoreToday;
            this.gradeIndex = protoData.sectionIndex;
            this.myRank = protoData.rank;
            Bean<FactionWarMan>.Instance.GradeIndex = this.gradeIndex;
            Bean<FactionWarMan>.Instance.CurScore = this.scoreToday;

            // Forts are converted in server order, so occupiedResrcPts keeps the notification's
            // ordering.
            for (int i = 0; i < protoData.occupyForts.Count; ++i)
            {
                this.occupiedResrcPts.Add(new DataFactionWarResrcPtPosition(protoData.occupyForts[i]));
            }

            // Registration comes after the list is filled, so anything reading SelfInfo from the
            // manager sees the completed fort list.
            Bean<FactionWarMan>.Instance.SelfInfo = this;
        }

        public void Dispose()
        {

        }
    }
}
