/*
 * Levels up skills of one hero. The constructor stores the hero uuid, a list of skill slot indices
 * and a flag that is sent as the request's patch field, and RemoteTaskBegin sends them in a
 * HeroSkillLevelUp request. The reply handler returns the cost result and resulting levels with
 * the requested uuid and slots.
 */
using System.Collections.Generic;
using LANRAREL;
using LANRAREL.Realm;


namespace CALTAVIA
{
    public class TaskHeroSkillLevelUp : NetworkCommitTask
    {
        private readonly long uuid;
        private readonly List<int> slotIdx = new List<int>();
        private bool isLevelUpToTop = false;

        public TaskHeroSkillLevelUp(long uuid, List<int> slotIdxlist, bool isleveluptoTop)
        {
            this.uuid = uuid;
            // The caller's list is kept by reference and shared with both the request and the
            // Result, so any change the caller makes to it shows up in both.
            slotIdx = slotIdxlist;
            isLevelUpToTop = isleveluptoTop;
        }

        protected override void RemoteTaskBegin()
        {
            var req = new HeroSkillLevelUp();
            req.hero_uuid = uuid;
            req.skill_slot_id = slotIdx;
            req.patch = isLevelUpToTop;
            Send(req, false);
        }

        void OnHeroSkillLevelUp_Re(HeroSkillLevelUp_Re p)
        {
            Result result = new Result()
            {
                heroUuid = uuid,
                slotIdx = slotIdx,
                costResult = p.cost_result,
                level = p.result_level
            };
            SetFinishAccept(result);
        }

        public class Result
        {
            public long heroUuid;
            public GCostOrBonusResult costResult;
            public List<int> slotIdx = new List<int>();
            public List<int> level = new List<int>();
        }
    }
}
