/*
 * Sends a FactionBattleQuitFort request that names one resource point by area, map and point
 * index, and finishes with an empty Result when the reply arrives.
 */
using LANRAREL.Realm;

namespace CALTAVIA
{
    // 放弃门派战资源点
    public class TaskFactionWarDropResrcPt : NetworkCommitTask
    {
        /// <summary>
        /// These three indexes become the request's regionIndex, mapIndex and fortIndex.
        /// </summary>
        private byte areaId;
        private int mapIndex;
        private byte resrcPtIndex;

        public TaskFactionWarDropResrcPt(byte areaId, int mapIndex, byte resrcPtIndex)
        {
            this.areaId = areaId;
            this.mapIndex = mapIndex;
            this.resrcPtIndex = resrcPtIndex;
        }

        protected override void RemoteTaskBegin()
        {
            FactionBattleQuitFort sent = new FactionBattleQuitFort();
            sent.regionIndex = areaId;
            sent.mapIndex = mapIndex;
            sent.fortIndex = resrcPtIndex;
            this.Send(sent);
        }

        private void OnFactionBattleQuitFort_Re(FactionBattleQuitFort_Re p)
        {
            // Nothing in the reply is read; finishing is the only outcome the caller sees.
            Result result = new Result();

            this.SetFinishAccept(result);
        }

        public class Result
        {
        }
    }
}
