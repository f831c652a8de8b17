/*
 * Pools attribute blocks. New dequeues a previously recycled block from one static queue shared by
 * all blocks and allocates only when the queue is empty. Recycle unlinks the block from its chains
 * before queuing it for reuse.
 */
using System;
using System.Collections.Generic;

namespace CALTAVIA
{
    public class AttributeBlock
    {
        private static readonly Queue<AttributeBlock> Reservation = new Queue<AttributeBlock>();

        private AttributeBlock()
        {

        }

        public AttributeSourceChain SourceChain { get; set; }
        public AttributeChain Chain { get; set; }
        public AttributeType Type { get; set; }

        public double Value { get; set; }

        public static AttributeBlock New()
        {
            return ReUse() ?? new AttributeBlock();
        }

        public void Recycle()
        {
            // Only the chain links are cleared. Type and Value keep their old values, so whoever
            // takes the block from New must set them.
            SourceChain = null;
            Chain = null;
            Recycle(this);
        }

        static AttributeBlock ReUse()
        {
            AttributeBlock block = null;
            if (Reservation.Count <= 0)
                return block;
            block = Reservation.Dequeue();
            return block;
        }

        static void Recycle(AttributeBlock block)
        {
            Reservation.Enqueue(block);
        }
    }
}
