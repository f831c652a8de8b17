/*
 * Requests a gem rebirth: the gem id is placed in a GemReborn request when the task begins, and
 * the reply's costOrBonusResult finishes the task as Result.bonusbag.
 */
using CALTAVIA;
using LANRAREL.Realm;
namespace CALTAVIA
{
    /// <summary>
    /// 宝石重生
    /// </summary>
    public class TaskGemReborn : NetworkCommitTask
    {
        private long gem_uuid;
        public TaskGemReborn(long uuid)
        {
            gem_uuid = uuid;
        }
        protected override void RemoteTaskBegin()
        {
            var req = new GemReborn() { gem_uuid = this.gem_uuid };
            this.Send(req);
        }
        public class Result
        {
            public GCostOrBonusResult bonusbag;
        }
        void OnGemReborn_Re(GemReborn_Re p)
        {
            Result r = new Result();
            r.bonusbag = p.costOrBonusResult;
            this.SetFinishAccept(r);
        }
    }
}
