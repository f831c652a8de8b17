/*
 * Decorator that wraps one child and swaps its Finish and Executing statuses, passing any other
 * status through unchanged. Evaluation and transitions are forwarded to the child as they are.
 */
namespace Unique
{
    public class BevNodeReverseRunningStatus : BevNode
    {
        public BevNodeReverseRunningStatus(BevNode p)
            : base(p)
        {
        }

        public void SetChild(BevNode node)
        {
            // Clearing first keeps the wrapped child at index 0, the only index the other methods
            // read.
            _childs.Clear();
            AddChildNode(node);
        }

        protected override bool _DoEvaluate()
        {
            if (_CheckIndex(0))
            {
                return _childs[0].Evaluate();
            }

            return false;
        }

        protected override void _DoTransition()
        {
            if (_CheckIndex(0))
            {
                _childs[0].Transition();
            }
        }

        protected override BevRunningStatus _DoTick(float deltaTime)
        {
            // With no child, the node reports Finish.
            var status = BevRunningStatus.Finish;
            if (_CheckIndex(0))
            {
                status = _childs[0].Tick(deltaTime);
                if (status == BevRunningStatus.Finish)
                    status = BevRunningStatus.Executing;
                else if (status == BevRunningStatus.Executing)
                    status = BevRunningStatus.Finish;
            }

            return status;
        }
    }
}
