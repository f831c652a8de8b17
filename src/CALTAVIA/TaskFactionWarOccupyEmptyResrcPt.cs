/*
 * Sends a FactionBattleOccupyEmptyFort request for one resource point given by area, map and point
 * index, and finishes with an empty Result when the reply comes.
 */
using LANRAREL.Realm;

namespace CALTAVIA
{
    // 占领门派战空资源点
    public class TaskFactionWarOccupyEmptyResrcPt : NetworkCommitTask
    {
        /// <summary>
        /// Mapped to regionIndex, mapIndex and fortIndex, the same three values that
        /// TaskFactionWarDropResrcPt sends.
        /// </summary>
        private byte areaId;
        private int mapIndex;
        private byte resrcPtIndex;

        public TaskFactionWarOccupyEmptyResrcPt(byte areaId, int mapIndex, byte resrcPtIndex)
        {
            this.areaId = areaId;
            this.mapIndex = mapIndex;
            this.resrcPtIndex = resrcPtIndex;
        }

        protected override void RemoteTaskBegin()
        {
            FactionBattleOccupyEmptyFort sent = new FactionBattleOccupyEmptyFort();
            sent.regionIndex = areaId;
            sent.mapIndex = mapIndex;
            sent.fortIndex = resrcPtIndex;
            this.Send(sent);
        }

        private void OnFactionBattleOccupyEmptyFort_Re(FactionBattleOccupyEmptyFort_Re p)
        {
            // Nothing in the reply is read; finishing is the only result.
            Result result = new Result();

            this.SetFinishAccept(result);
        }

        public class Result
        {
        }
    }
}
