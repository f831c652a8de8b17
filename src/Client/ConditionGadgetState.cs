/*
 * Reports whether a gadget is in a given state. The gadget is looked up at build and again on each
 * calculation until found, and while it is missing the result is completeWhenError.
 */
using CALTAVIA;
using Unique;
using Unique.StageUnits;
using Metadata;
using Client.StageUnits;

namespace Client
{
    /// <summary>
    /// GM对象状态监控
    /// </summary>
    public class ConditionGadgetState : Condition<GadgetStateDescriptor>
    {
        protected Gadget _target;

        protected override void _OnBuildCompleted()
        {
            _target = _finder.GetActor(_descriptor.target) as Gadget;
        }

        protected override bool _CalculateImpl()
        {
            if (_target == null)
            {
                _target = _finder.GetActor(_descriptor.target) as Gadget;
            }

            if (_target != null)
                return _target.CurrentStateId == _descriptor.targetState;

            return _descriptor.completeWhenError;
        }

        protected override void _Stop()
        {
        }
    }
}
