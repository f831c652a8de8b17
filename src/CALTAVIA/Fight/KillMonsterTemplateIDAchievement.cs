/*
 * A condition that completes after param2 monsters with the NPC template id in param have died.
 * SyncCurrent adds the number of already dead monsters with that template, and every matching
 * death event adds one more. Following the example in the summary, with one prior death and one
 * after subscribing, the count reaches 2 and the condition completes.
 */
using Client;
using Unique;
using Client.StageUnits;
using Unique.StageUnits;
using Metadata;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// AchievementDesription的param标述某个怪物杀死，注意：是配置表中配置的NPCTemplateID
    /// example:
    ///     K,200001,2     杀掉200001号怪2只
    /// </summary>
    public class KillMonsterTemplateIDAchievement : SubAchievement
    {
        readonly int _npcTemplateID;
        readonly int _total;
        /// <summary>
        /// The running kill count, which is not clamped, so it can exceed _total.
        /// </summary>
        int _current;

        public KillMonsterTemplateIDAchievement(StageSubAchievementDescriptor descriptor)
            : base(descriptor)
        {
            _npcTemplateID = descriptor.param;
            _current = 0;

            _total = descriptor.param2;
        }

        /// <summary>
        /// Adds to the current count rather than assigning it. A null result from the manager adds
        /// nothing.
        /// </summary>
        public override void SyncCurrent()
        {
            int[] ids = StageUnitManager.Instance.GetDeadMonster(_npcTemplateID);
            if (ids != null)
                _current += ids.Length;
        }

        public override void Subscribe()
        {
            _SubscribeEvent(StageEventType.MonsterDead, _OnMonsterDead);
        }

        void _OnMonsterDead(StageEvent e)
        {
            var ev = e as MonsterDeadEvent;

            if (ev.Info.NPCTemplateID == _npcTemplateID)
            {
                ++_current;
            }
        }

        /// <summary>
        /// Complete at or above the total, so a total of 0 counts as complete from the start.
        /// </summary>
        public override bool IsCompleted
        {
            get
            {
                return _current >= _total; 
            }
        }

        public override string ToString()
        {
            return string.Format("type={0}, completed={1}, npcTemplateID={2}, current={3}, total={4}",
                GetType().Name,
                IsCompleted,
                _npcTemplateID,
                _current,
                _total);
        }

    }
}
