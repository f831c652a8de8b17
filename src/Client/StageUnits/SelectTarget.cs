/*
 * Action that copies a target chosen by the descriptor from the action context into targetObject
 * and completes immediately.
 */
using Unique;

namespace Client.StageUnits
{
    public class SelectTarget : ActionBase<Metadata.SelectTargetDescriptor>
    {
        public override CALTAVIA.ActionType type { get { return CALTAVIA.ActionType.SelectTarget; } }

        protected override void _OnStart()
        {
            var target = _context.GetTarget(_descriptor.target);
            // A self target is replaced by the owner's own ObjectData rather than copied from the
            // context entry.
            if (target.isSelf)
            {
                _context.targetObject.Assign(_owner.ObjectData);
            }
            else
            {
                _context.targetObject.Assign(target);
            }
           
            _Complete();
        }

        protected override void _Tick(float deltaTime)
        {
        }

        protected override void _OnCompleted()
        {
        }

        protected override void _PrepareRecycle() { }
    }
}
