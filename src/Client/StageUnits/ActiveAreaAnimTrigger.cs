/*
 * Turns area-animation triggers on or off for the stage units that the descriptor's picker chooses
 * relative to the owning unit. Picked units that are not AreaUnit are skipped.
 */
using CALTAVIA;
using Metadata;
using Unique;
using Unique.StageUnits;

namespace Client.StageUnits
{
    /// <summary>
    /// 激活区域动画播放触发器的 Action
    /// </summary>
    public class ActiveAreaAnimTrigger : ActionBase<ActiveAreaAnimTriggerDescriptor>
    {
        public override ActionType type
        {
            get { return ActionType.ActiveAreaAnimTrigger; }
        }

        protected override void _OnStart()
        {
            var targetList = Singleton<StageUnitManager>.Instance.PickStageUnits(_descriptor.picker, _owner);
            for (int i = 0; i < targetList.Count; i++)
            {
                if (targetList[i] is AreaUnit)
                {
                    var area = targetList[i] as AreaUnit;
                    area.IsAnimTriggerEnable = _descriptor.enable;
                }
            }

            // No ticking is needed, so the action completes right after the flags are set.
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
