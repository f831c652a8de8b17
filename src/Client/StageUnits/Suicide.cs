/*
 * Removes the owning stage unit and then completes. Hero units and monsters go through their own
 * Suicide call, and any other unit is destroyed through the stage unit manager. _OnCompleted is
 * overridden empty, so the base completion handler is not called.
 */
using CALTAVIA;
using CALTAVIA.Fight;
using Metadata;
using Unique;
using Unique.StageUnits;

namespace Client.StageUnits
{
    public class Suicide : Unique.ActionBase<SuicideDescriptor>
    {
        public override ActionType type
        {
            get
            {
                return ActionType.Suicide;
            }
        }

        protected override void _OnStart()
        {
            if (_owner as HeroUnit != null || _owner as Monster != null)
            {
                _owner.Suicide();
            }
            else
            {
                Singleton<StageUnitManager>.Instance.DestroyStageUnit(_owner);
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
