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
            // A null subFSM makes the Input call on the next line throw.
            var subFSM = _context.subFSM;
            //切换AI状态的事件产生
            subFSM.Input(new Unique.AIStageChangedEvent() { targetState = _descriptor.stateType }); 
            // Completes at once. The state change is only delivered as an input event, and the
            // action does not wait for it.
            _Complete();
        }

        protected override void _PrepareRecycle() { }
    }
}
