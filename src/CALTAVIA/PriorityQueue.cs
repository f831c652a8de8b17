/*
 * Keeps items in an array-backed binary heap ordered by the supplied comparer, so Dequeue returns
 * an item that compares greatest. Enqueue appends the item at the end and sifts it up. Dequeue
 * moves the last item to the root and sifts it down. The enumerable constructor builds the heap
 * bottom-up through MakeHeap. The sift methods take one-based positions and subtract one for array
 * access.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CALTAVIA
{
    /// <summary>
    /// A simple priority queue.
    /// </summary>
    /// <typeparam name="T">The type of item stored in the queue.</typeparam>
    public class PriorityQueue<T>
    {
        /// <summary>
        /// Floor for the array length, used by the constructor, by growth and by trimming.
        /// </summary>
        private const int kMinQueueCount = 4;
        private const int kDefaultQueueCapacity = 8;

        /// <summary>
        /// Slots at index count and above are unused; Dequeue resets each freed slot to default.
        /// </summary>
        private T[] heap;

        private int count;

        private readonly Func<T, T, int > comparer;

        public int Count
        {
            get
            {
                return count;
            }
        }

        public PriorityQueue(Func<T, T, int> comparer) : 
            this(comparer, kDefaultQueueCapacity)
        {
        }

        public PriorityQueue(Func<T, T, int> comparer, int capacity)
        {
            if (comparer == null)
                throw new ArgumentNullException("comparer");

            this.comparer = comparer;
            // For example, a capacity of 0 or 2 becomes 4.
            capacity = capacity < kMinQueueCount ? kMinQueueCount : capacity;
            heap = new T[capacity];
        }

        public PriorityQueue(IEnumerable<T> src, Func<T, T, int> comparer)
        {
            if (src == null)
                throw new ArgumentNullException("src");

            if (comparer == null)
                throw new System.ArgumentNullException("comparer");

            this.comparer = comparer;

            // The array length equals count here, so the first Enqueue doubles the array.
            heap = src.ToArray();

            count = heap.Length;

            MakeHeap();
        }

        public void Enqueue(T item)
        {
            if (item == null)
                throw new System.ArgumentNullException("item");
            EnsureCapacity();

            heap[count++] = item;
            // count is now the new item's one-based position, which is array index count-1.
            SiftUp(count);
        }

        public T Dequeue()
        {
            if (count == 0)
                throw new System.InvalidOperationException("queue is empty");

            T result = heap[0];
            heap[0] = heap[count - 1];
            // Clears the freed slot so the array no longer holds the moved item twice.
            heap[--count] = default(T);
            // The root is position 1; when count is 0, the loop in SiftDown does not run.
            SiftDown(1, count);
            return result;
        }

        public void TrimExcess()
        {
            // Shrinks only when the array is under half full; for example, 3 items in 16 slots
            // resize to 4.
            if (count < heap.Length / 2)
            {
                Array.Resize(ref heap, count < kMinQueueCount ? kMinQueueCount : count);
            }
        }

        private void EnsureCapacity()
        {
            if (count == heap.Length)
            {
                // An empty array, such as one from an empty source, grows to 4; otherwise the
                // array doubles, for example from 8 to 16.
                Array.Resize(ref heap, count < kMinQueueCount ? kMinQueueCount : count * 2);
            }
        }

        private void MakeHeap()
        {
            // Positions above count/2 are leaves, so sifting starts at the last parent and walks
            // back to the root; for example, count 7 sifts positions 3, 2 and 1.
            int parent = count / 2;
            while (parent > 0)
            {
                SiftDown(parent, count);
                parent -= 1;
            }
        }

        /// <summary>
        /// Holds the item at one-based position iBegin aside and lifts larger children until it
        /// fits. Position i has children 2i and 2i+1; for example, position 3 has children 6 and 7,
        /// at array indices 5 and 6.
        /// </summary>
        private void SiftDown(int iBegin, int iEnd)
        {
            int i = iBegin;
            int j = i << 1;
            T t = heap[iBegin - 1];
            while (j <= iEnd)
            {
                // Switches to the right child when it compares greater than the left one.
                if (j < count && comparer(heap[j], heap[j - 1]) > 0)
                    j += 1;
                if (comparer(heap[j - 1], t) > 0)
                {
                    heap[i - 1] = heap[j - 1];
                    i = j;
                    j = i << 1;
                }
                else
                    break;
            }
            heap[i - 1] = t;
        }

        /// <summary>
        /// Moves the item up past each parent at i/2 that it compares greater than; it stops at an
        /// equal parent.
        /// </summary>
        private void SiftUp(int index)
        {
            int i = index;
            int j = i >> 1;
            T t = heap[i - 1];
            while (j > 0)
            {
                if (comparer(t, heap[j - 1]) > 0)
                {
                    heap[i - 1] = heap[j - 1];
                    i = j;
                    j = i >> 1;
                }
                else
                    break;
            }
            heap[i - 1] = t;
        }
    }
}
