/*
 * Static helpers that build each kind of behaviour node, apply its settings and precondition, and
 * attach it as a child of the given parent. Passing a null parent leaves the node unattached, so
 * it can serve as the root given to a tree.
 */
namespace Unique
{
    public static class BevNodeSimpleFactory
    {
        /// <summary>
        /// The finish condition and precondition are applied before the node joins the parent's
        /// children.
        /// </summary>
        public static BevNode CreateParallelNode(BevNode parent, ParallelFinishCondition finishCondition,
            BevNodePrecondition precondition = null, string name =null)
        {
            var node = new BevNodeParallel(parent);
            node.SetFinishCondition(finishCondition);
            node.SetPreCondition(precondition);
            _CreateNodeCommon(node, parent);
            return node;
        }

        public static BevNode CreatePrioritySelectorNode(BevNode parent, BevNodePrecondition precondition = null, string name = null)
        {
            var node = new BevNodePrioritySelector(parent);
            node.SetPreCondition(precondition);
            _CreateNodeCommon(node, parent);
            return node;
        }

        public static BevNode CreateSequenceNode(BevNode parent, BevNodePrecondition precondition = null, string name = null)
        {
            var node = new BevNodeSequence(parent);
            node.SetPreCondition(precondition);
            _CreateNodeCommon(node, parent);
            return node;
        }

        public static BevNode CreateSequenceNode_NoInterval(BevNode parent, BevNodePrecondition precondition = null, string name =null)
        {
            var node = new BevNodeSequence_NoInterval(parent);
            node.SetPreCondition(precondition);
            _CreateNodeCommon(node, parent);
            return node;
        }

        /// <summary>
        /// loopCount is passed unchanged to SetLoopCount.
        /// </summary>
        public static BevNode CreateLoopNode(BevNode parent, int loopCount = 0, BevNodePrecondition precondition = null)
        {
            var node = new BevNodeLoop(parent);
            node.SetLoopCount(loopCount);
            node.SetPreCondition(precondition);
            _CreateNodeCommon(node, parent);
            return node;
        }

        /// <summary>
        /// Returns the concrete type so callers can reach SetChild. No precondition is set on this
        /// node.
        /// </summary>
        public static BevNodeReverseRunningStatus CreateReverseRunningStatusNode(BevNode parent)
        {
            var node = new BevNodeReverseRunningStatus(parent);
            _CreateNodeCommon(node, parent);
            return node;
        }

        /// <summary>
        /// Terminal nodes need a parameterless constructor, so the parent is assigned afterwards
        /// through SetParent, and only then is the node added to that parent's children.
        /// </summary>
        public static T CreateTerminalNode<T>(BevNode parent, BevNodePrecondition precondition= null)
            where T : BevNodeTerminal, new()
        {
            var node = new T();
            node.SetParent(parent);
            node.SetPreCondition(precondition);
            _CreateNodeCommon(node, parent);
            return node;
        }

        /// <summary>
        /// Shared final step: it appends the child to the parent's list in call order, which fixes
        /// its position among siblings; for a priority selector, earlier means higher priority.
        /// </summary>
        private static void _CreateNodeCommon(BevNode child, BevNode parent)
        {
            if (parent != null)
            {
                parent.AddChildNode(child);
            }
        }
    }
}
