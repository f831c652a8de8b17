/*
 * Buys a farm assistant for one farm area and finishes with the bag changes from the reply,
 * together with the ids that were requested.
 */
using LANRAREL.Realm;

namespace CALTAVIA
{
    /// <summary>
    /// 购买农场助力员
    /// </summary>
    public class TaskFarmAssistantBuy : NetworkCommitTask
    {
        /// <summary>
        /// Both ids are public fields and there is no constructor, so the caller must set them
        /// before the task begins.
        /// </summary>
        public int areaId;
        public int assistantId;

        protected override void RemoteTaskBegin()
        {
            FarmAssistantBuy sent = new FarmAssistantBuy();
            sent.assistantId = assistantId;
            sent.farmAreaId = areaId;
            this.Send(sent);
        }

        private void OnFarmAssistantBuy_Re(FarmAssistantBuy_Re p)
        {
            // assistantCost comes from the reply, while areaId and assistantId are copied from
            // this task's own fields.
            Result result = new Result()
            {
                bagChanges = p.assistantCost,
                assistantId = assistantId,
                areaId = areaId,
            };
            this.SetFinishAccept(result);
        }

        public class Result
        {
            public GCostOrBonusResult bagChanges;
            public int areaId;
            public int assistantId;
        }
    }
}
