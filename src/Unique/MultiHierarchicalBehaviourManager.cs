/*
 * Keeps two lazily created HierarchicalBehaviourManagers: one for actions whose requesting sub-FSM
 * belongs to the owner, and one for actions requested from other units' FSMs. Both are ticked each
 * frame, the owner's first. StopAllAction and HasRunningAction look only at the owner's manager,
 * so actions from others keep running through a stop and are never reported.
 */
using Metadata;

namespace Unique
{
    // 用于处理当前角色与其他角色的状态行为，使其能够并行运行
    public class MultiHierarchicalBehaviourManager : BehaviourManager
    {
        /// <summary>
        /// Null until another unit's FSM first requests an action; the debug accessors can return
        /// null for the same reason.
        /// </summary>
        HierarchicalBehaviourManager _othersMgr;
        HierarchicalBehaviourManager _hbMgr;

        public HierarchicalBehaviourManager Debug_MyAIBehaviour { get { return _hbMgr; } }
        public HierarchicalBehaviourManager Debug_OthersAIBehaviour { get { return _othersMgr; } }

        public MultiHierarchicalBehaviourManager(StageUnits.StageUnit owner_) : base(owner_) { }

        public override void Tick(float deltaTime)
        {
            if (_hbMgr != null)
            {
                _hbMgr.Tick(deltaTime);
            }
            if (_othersMgr != null)
            {
                _othersMgr.Tick(deltaTime);
            }
        }

        public override void StopAllAction(bool interruptCurrentAction = false)
        {
            if (_hbMgr != null) _hbMgr.StopAllAction(interruptCurrentAction);
        }

        public override void DoAction(ActionDescriptor desc, BehaviourContext context)
        {
            // Compares the requesting unit with owner by reference to pick the manager.
            if (context.subFSM.stageUnit == owner)
            {
                _DoMyAction(desc, context);
            }
            else
            {
                _DoOtherAction(desc, context);
            }
        }

        public override bool HasRunningAction()
        {
            if (_hbMgr != null)
            {
                return _hbMgr.HasRunningAction();
            }
            else return false;
        }

        private void _DoOtherAction(ActionDescriptor desc, BehaviourContext context)
        {
            if (_othersMgr == null)
            {
                _othersMgr = new HierarchicalBehaviourManager(owner);
            }
            _othersMgr.DoAction(desc, context);
        }

        private void _DoMyAction(ActionDescriptor desc, BehaviourContext context)
        {
            if (_hbMgr == null)
            {
                _hbMgr = new HierarchicalBehaviourManager(owner);
            }
            _hbMgr.DoAction(desc, context);
        }
    }
}
