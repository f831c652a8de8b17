/*
 * Passes once the stage-wide count of dead monsters reaches the descriptor's count. A count of 3
 * is met by the third death.
 */
using Unique;
using Unique.StageUnits;
using Metadata;
using CALTAVIA;

namespace Client
{
    public class ConditionMonsterDeadCount : Condition<MonsterDeadCountDescriptor>
    {
        protected override bool _CalculateImpl()
        {
            return Singleton<StageUnitManager>.Instance.GetDeadMonsterCount() >= _descriptor.count;
        }

        protected override void _OnBuildCompleted()
        {
        }

        protected override void _Stop()
        {
        }
    }
}
