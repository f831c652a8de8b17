/*
 * Requests a treasure rebirth: the treasure id is sent in a TreasureReborn request, and the
 * reply's costOrBonusResult finishes the task as Result.bonusBag.
 */
using LANRAREL.Realm;
namespace CALTAVIA
{
    /// <summary>
    /// 宝物重生
    /// </summary>
    public class TaskTreasureReborn : NetworkCommitTask
    {
        private long treasure_uuid;
        public TaskTreasureReborn(long uuid)
        {
            treasure_uuid = uuid;
        }
        protected override void RemoteTaskBegin()
        {
            var req = new TreasureReborn() {treasure_uuid = this.treasure_uuid};
            this.Send(req);
        }
        public class Result
        {
            public GCostOrBonusResult bonusBag;
        }
        void OnTreasureReborn_Re(TreasureReborn_Re p)
        {
            Result r = new Result();
            r.bonusBag = p.costOrBonusResult;
            this.SetFinishAccept(r);
        }
    }
}
