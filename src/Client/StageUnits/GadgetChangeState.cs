/*
 * Switches the owning gadget to the descriptor's target state and completes at once; the owner
 * must implement IGadgetState, because the cast result is used directly.
 */
using CALTAVIA;
using CALTAVIA.Fight;
using Metadata;
using Unique;

namespace Client.StageUnits
{
    public class GadgetChangeState : Unique.ActionBase<GadgetChangeStateDescriptor>
    {
        public override ActionType type
        {
            get
            {
                return ActionType.GadgetChangeState;
            }
        }

        protected override void _OnStart()
        {
            IGadgetState gadget = _owner as IGadgetState;
            gadget.ChangeState(_descriptor.targetState);
            _Complete();
        }

        protected override void _PrepareRecycle()
        {
        }
    }
}
