/*
 * Asks StageUnitManager to destroy the stage units of the descriptor's group number and completes
 * in the same call, with nothing to tick or clean up.
 */
using CALTAVIA;
using Metadata;
using Unique;
using Unique.StageUnits;

namespace Client.StageUnits
{
    /// <summary>
    /// 销毁怪物的Action
    /// </summary>
    public class KillMonsterGroup : ActionBase<KillMonsterGroupDescriptor>
    {
        public override ActionType type
        {
            get { return ActionType.KillMonsterGroup; }
        }

        protected override void _OnStart()
        {
            int group = _descriptor.group;
            Singleton<StageUnitManager>.Instance.DestroyStageUnitByGroup(group);

            _Complete();
        }

        protected override void _OnCompleted()
        {
        }

        protected override void _PrepareRecycle()
        {
        }
    }
}
