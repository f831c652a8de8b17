/*
 * Tells the fight animation manager to stop the cut-scene animation with the descriptor's ID and
 * completes in the same call, keeping no state to reset on recycle.
 */
using CALTAVIA;
using CALTAVIA.Fight;
using Metadata;
using Unique;

namespace Client.StageUnits
{
    public class StopCutSceneAnim : Unique.ActionBase<StopCutSceneAnimDescriptor>
    {
        public override ActionType type
        {
            get
            {
                return ActionType.StopCutSceneAnim;
            }
        }

        protected override void _OnStart()
        {
            Singleton<FightAnimationManager>.Instance.StopAnimation(_descriptor.id);
            _Complete();
        }

        protected override void _PrepareRecycle()
        {
        }
    }
}
