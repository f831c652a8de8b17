/*
 * Passes the descriptor's forward flag to the owning gadget's ChangeStateIfNotTransiting and
 * completes in the same call; the owner must implement IGadgetState because the cast result is
 * used directly.
 */
using CALTAVIA;
using CALTAVIA.Fight;
using Metadata;
using Unique;

namespace Client.StageUnits
{
    public class GadgetChangeStateByDirection : Unique.ActionBase<GadgetChangeStateByDirectionDescriptor>
    {
        public override ActionType type
        {
            get
            {
                return ActionType.GadgetChangeStateByDirection;
            }
        }

        protected override void _OnStart()
        {
            IGadgetState gadget = _owner as IGadgetState;
            gadget.ChangeStateIfNotTransiting(_descriptor.forward);
            _Complete();
        }

        protected override void _PrepareRecycle()
        {
        }
    }
}
