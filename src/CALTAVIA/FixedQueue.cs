/*
 * A fixed-capacity ring-buffer queue that drops its oldest item to make room when it is full. head
 * marks the oldest item, tail the next free slot and size the count, with both indices wrapping
 * modulo the pool length. Dequeue and Peek return default(T) when the queue is empty. ToString
 * lists the non-null items oldest first, one per line, through a pooled StringBuilder.
 */
using System.Text;
using System.Collections.Generic;

namespace CALTAVIA
{
    public class FixedQueue<T>
    {
        private readonly T[] pool;
        private int head;
        private int tail;
        private int size;

        public FixedQueue(int capacity = 50)
        {
            this.pool = new T[capacity];
            this.size = 0;
            this.head = 0;
            this.tail = 0;
        }

        public int Count
        {
            get
            {
                return this.size;
            }
        }

        public void Enqueue(T item)
        {
            // With capacity 3 holding a, b and c (head 0, tail 0), enqueuing d drops a, writes d
            // at slot 0 and leaves head 1 and tail 1, giving b, c, d.
            if (this.size == this.pool.Length)
            {
                this.Dequeue();
            }

            this.pool[this.tail] = item;
            this.tail = (this.tail + 1) % this.pool.Length;
            ++this.size;
        }

        public T Dequeue()
        {
            if (this.size == 0)
            {
                return default(T);
            }

            T t = this.pool[this.head];
            // Clears the slot so the pool keeps no reference to the dequeued item.
            this.pool[this.head] = default(T);

            this.head = (this.head + 1) % this.pool.Length;
            --this.size;
            return t;
        }

        public T Peek()
        {
            if (this.size == 0)
            {
                return default(T);
            }

            return this.pool[this.head];
        }

        /// <summary>
        /// i counts from the oldest item and is not checked against Count.
        /// </summary>
        internal T GetElement(int i)
        {
            return this.pool[(this.head + i) % this.pool.Length];
        }

        public IEnumerable<T> GetEnumerable()
        {
            for (int i = 0; i < this.size; ++i)
            {
                yield return this.GetElement(i);
            }
        }

        public override string ToString()
        {
            StringBuilder sb = ObjectPool<StringBuilder>.Alloc();
            sb.Length = 0;
            {
                var e = this.GetEnumerable().GetEnumerator();
                while (e.MoveNext())
                {
                    if (null != e.Current)
                    {
                        sb.Append(e.Current);
                        sb.Append('\n');
                    }
                }
                e.Dispose();
            }
            string ret = sb.ToString();
            ObjectPool<StringBuilder>.Dealloc(sb);
            return ret;
        }
    }
}
