/*
 * Runs the first child, in list order, whose Evaluate passes, so earlier children take priority
 * over later ones. Evaluate records that child's index. Tick then switches to it, first calling
 * Transition on whichever child ran before so that child can abandon its work. It keeps ticking
 * the chosen child until it reports Finish.
 */
namespace Unique
{
    public class BevNodePrioritySelector : BevNode
    {
        /// <summary>
        /// Index chosen by the latest Evaluate, or -1 when no child passed.
        /// </summary>
        protected int _currentSelectIndex = -1;

        /// <summary>
        /// Index of the child being ticked across frames, or -1 when none is running. If an
        /// Evaluate leaves the current index at -1, this child keeps ticking.
        /// </summary>
        protected int _lastSelectIndex = -1;

        public BevNodePrioritySelector(BevNode parent) : base(parent)
        {
        }

        protected override bool _DoEvaluate()
        {
            _currentSelectIndex = -1;

            for (int i = 0; i < _childs.Count; i++)
            {
                if (_childs[i].Evaluate())
                {
                    _currentSelectIndex = i;
                    return true;
                }
            }

            return false;
        }

        protected override void _DoTransition()
        {
            if (_CheckIndex(_lastSelectIndex))
            {
                _childs[_lastSelectIndex].Transition();
            }

            _lastSelectIndex = -1;
        }

        protected override BevRunningStatus _DoTick(float deltaTime)
        {
            var status = BevRunningStatus.Finish;
            if (_CheckIndex(_currentSelectIndex))
            {
                // Example: child 2 was running and child 1 now passes Evaluate. Child 2 gets
                // Transition, and child 1 takes over.
                if (_lastSelectIndex != _currentSelectIndex)
                {
                    if (_CheckIndex(_lastSelectIndex))
                    {
                        _childs[_lastSelectIndex].Transition();
                    }

                    _lastSelectIndex = _currentSelectIndex;
                }
            }

            if (_CheckIndex(_lastSelectIndex))
            {
                status = _childs[_lastSelectIndex].Tick(deltaTime);
                if (status == BevRunningStatus.Finish)
                    _lastSelectIndex = -1;
            }

            return status;
        }
    }
}
