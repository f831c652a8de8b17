/*
 * Holds the current bounty mission id and whether it has been cleared.
 */
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
    /// <summary>
    /// 悬赏任务的数据
    /// </summary>
    public class TrialBountyMissionItem
    {
        /// <summary>
        /// 当前通关的悬赏任务id
        /// </summary>
        public int bountyMissionId;

        /// <summary>
        /// 当前悬赏任务是否通关
        /// </summary>
        public bool hasPassed;

        public void Reset()
        {
            // Reset starts over from mission id 1, not yet passed.
            this.bountyMissionId = 1;
            this.hasPassed = false;
        }

        public override string ToString()
        {
            // Formats as id, underscore, then bool text, for example "1_False".
            string res = bountyMissionId + "_" + hasPassed.ToString();
            return res;
        }
    }
}
