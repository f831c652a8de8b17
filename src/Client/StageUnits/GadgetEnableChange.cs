/*
 * Passes the descriptor's enable flag to the owning gadget's EnableChangeState and completes in
 * the same call; the owner must implement IGadgetState because the cast result is used unchecked.
 */
using CALTAVIA;
using CALTAVIA.Fight;
using Metadata;
using Unique;

namespace Client.StageUnits
{
    public class GadgetEnableChange : Unique.ActionBase<GadgetEnableChangeDescriptor>
    {
        public override ActionType type
        {
            get
            {
                return ActionType.GadgetEnableChange;
            }
        }

        protected override void _OnStart()
        {
            IGadgetState gadget = _owner as IGadgetState;
            gadget.EnableChangeState(_descriptor.enable);
            _Complete();
        }

        protected override void _PrepareRecycle()
        {
        }
    }
}
