/*
 * Holds the root node and drives it once per tick; the root is ticked only when its Evaluate
 * passes. Afterwards, the nodes recorded in the shared static BevNode list during that tick are
 * copied into this tree's own list.
 */
using System.Collections.Generic;

namespace Unique
{
    public class BevTree
    {
        private BevNode _root = null;

        public List<BevNode> excuatedNodes = new List<BevNode>();

        public void SetRoot(BevNode root)
        {
            _root = root;
        }

        public void Reset()
        {
            _root.Reset();
        }

        public void Tick(float deltaTime)
        {
            BevNode.excuatedNodes.Clear();
            if (_root != null)
            {
                if (_root.Evaluate())
                {
                    _root.Tick(deltaTime);
                }
            }
            excuatedNodes.Clear();
            excuatedNodes.AddRange(BevNode.excuatedNodes);
        }
    }
}
