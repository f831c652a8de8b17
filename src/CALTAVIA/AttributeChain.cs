/*
 * Keeps the blocks of one attribute type in insertion order, together with their running total
 * held in a RotativeValue. AddBlock takes over a block by pointing it at this chain and stamping
 * the chain's type before adding its value. ForEachBlock walks the list from first to last.
 */
using System;
using System.Collections.Generic;

namespace CALTAVIA
{
    public class AttributeChain
    {
        private RotativeValue<double> value;
        private LinkedList<AttributeBlock> list;

        public AttributeChain()
        {
            value = new RotativeValue<double>();
            list = new LinkedList<AttributeBlock>();
        }

        public AttributeType AttributeType { get; set; }

        public double Value
        {
            get
            {
                return value.Value;
            }

            private set
            {
                this.value.Value = value;
            }
        }

        public void AddBlock(AttributeBlock block)
        {
            block.Chain = this;
            block.Type = this.AttributeType;
            list.AddLast(block);
            Value += block.Value;
        }

        public void RemoveBlock(AttributeBlock block)
        {
            // Only a block actually in the list is subtracted, so removing it twice changes the
            // total once. A block's Value must not change while it is chained, because its current
            // value is what gets subtracted here. Its Chain link stays set after removal.
            if (!list.Remove(block))
                return;

            Value -= block.Value;
        }

        public void ForEachBlock(Action<AttributeBlock> action)
        {
            if (action == null)
                return;
            for (var node = list.First; node != null; node = node.Next)
                action.Invoke(node.Value);
        }
    }
}
