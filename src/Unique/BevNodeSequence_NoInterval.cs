/*
 * Sequence that can run several children in one tick. Evaluate checks the current child and every
 * later one, caching each result. Tick keeps advancing through finished children as long as the
 * next one's cached result passed. The position survives between ticks and is cleared by
 * Transition. It also resets after the last child finishes or a child reports ERROR_Transition.
 */
using System.Collections.Generic;

namespace Unique
{
    public class BevNodeSequence_NoInterval : BevNode
    {
        /// <summary>
        /// Evaluate results indexed by child; the AddChildNode override keeps this list the same
        /// length as the children.
        /// </summary>
        private List<bool> _childEvaluateResult = new List<bool>();

        protected int _currentNodeIndex = -1;

        public BevNodeSequence_NoInterval(BevNode p)
            : base(p)
        {
        }

        public override void AddChildNode(BevNode node)
        {
            base.AddChildNode(node);

            _childEvaluateResult.Add(false);
        }

        protected override bool _DoEvaluate()
        {
            var index = _currentNodeIndex;
            if (index == -1)
            {
                index = 0;
            }

            if (_CheckIndex(index))
            {
                for (int i = index; i < _childs.Count; i++)
                {
                    _childEvaluateResult[i] = _childs[i].Evaluate();
                }

                return _childEvaluateResult[index];
            }

            return false;
        }

        protected override void _DoTransition()
        {
            if (_CheckIndex(_currentNodeIndex))
            {
                _childs[_currentNodeIndex].Transition();
            }

            _currentNodeIndex = -1;
        }

        protected override BevRunningStatus _DoTick(float deltaTime)
        {
            if (_currentNodeIndex == -1)
            {
                _currentNodeIndex = 0;
            }

            // Example with three children that all pass Evaluate: A and B return Finish and C
            // returns Executing, so this tick returns Executing with the index left at 2.
            while (true)
            {
                if (!_childEvaluateResult[_currentNodeIndex])
                {
                    // A later child failed Evaluate, so the sequence stops here and reports
                    // Executing. The next Evaluate starts from this index and returns that child's
                    // result.
                    break;
                }

                var status = _childs[_currentNodeIndex].Tick(deltaTime);

                if (status == BevRunningStatus.Finish)
                {
                    if (++_currentNodeIndex >= _childs.Count)
                    {
                        _currentNodeIndex = -1;
                        return status;
                    }

                    continue;
                }
                else
                {
                    if (status == BevRunningStatus.ERROR_Transition)
                    {
                        _currentNodeIndex = -1;
                    }

                    return status;
                }
            }

            return BevRunningStatus.Executing;
        }
    }
}
