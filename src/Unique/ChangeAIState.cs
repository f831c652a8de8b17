using CALTAVIA;

namespace Unique {
    /// <summary>
    /// 切换AIState行为
    /// </summary>
    public class ChangeAIState : ActionBase<Metadata.ChangeAIStateDescriptor> {
        /// <summary>
        /// Reports ActionType.ChangeAIStrategy, not ChangeAIState, so code that branches on type
        /// cannot tell this action apart from ChangeAIStrategy.
        /// </summary>
        public override ActionType type { get { return ActionType.ChangeAIStrategy; } }

        protected override void _OnStart() {
            // An "as" cast: if subFSM is not an AI_HFSM the result is null, and the Input call on
            // the next line throws.
            var subFSM = _context.subFSM as AI_HFSM;
            //切换AI状态的事件产生
            subFSM.Input(new Unique.AIStageChangedEvent() { targetState = _descriptor.stateType }); 
            // Completes at once. The state change is only delivered as an input event, and the
            // action does not wait for it.
            _Complete();
        }

        protected override void _PrepareRecycle() { }
    }
}
