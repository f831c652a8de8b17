/*
 * Removes the stage units that the descriptor's picker chooses relative to the owner, then
 * completes at once. Monsters and hero units are told to commit suicide through their own Suicide
 * method. Any other kind of unit is destroyed directly by StageUnitManager.
 */
using CALTAVIA;
using Metadata;
using Unique;
using Unique.StageUnits;

namespace Client.StageUnits
{
    /// <summary>
    /// 销毁关卡物件
    /// </summary>
    public class KillStageUnits : ActionBase<KillStageUnitsDescriptor>
    {
        public override ActionType type
        {
            get { return ActionType.KillStageUnits; }
        }

        protected override void _OnStart()
        {
            var targetList = Singleton<StageUnitManager>.Instance.PickStageUnits(_descriptor.picker, _owner);
            for(int i = 0; i < targetList.Count; i++)
            {
                if (targetList[i] is Monster)
                {
                    var monster = targetList[i] as Monster;
                    monster.Suicide();
                }
                else if (targetList[i] is HeroUnit)
                {
                    var player = targetList[i] as HeroUnit;
                    player.Suicide();
                }
                else
                    Singleton<StageUnitManager>.Instance.DestroyStageUnit(targetList[i]);
            }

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
