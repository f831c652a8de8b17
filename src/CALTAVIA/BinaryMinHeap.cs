using System;
using System.Collections;
using System.Collections.Generic;

namespace CALTAVIA
{
    /// <summary>
    /// Typical Array Implementation of a BinaryMinHeap.
    /// </summary>
    public class BinaryMinHeap<T> : IEnumerable<T>
    {
        // Default Heap is the min-Heap variant
        // changing the return in the Compare function changes it to a max-heap

        /// <summary>
        /// The initial capacity we allocate in the default constructor
        /// </summary>
        private const int defaultCapacity = 4;

        /// <summary>
        /// The underlying array of the heap
        /// </summary>
        private T[] items;
        /// <summary>
        /// The count of items in this heap. Not the size of the underlying array.
        /// </summary>
        private int count;
        /// <summary>
        /// Version of the heap. Every change to the data of this heap will increase the version count.
        /// Used by the enumerator.
        /// </summary>
        private int version;
        /// <summary>
        /// The default comparer or the comparer given to the constructor
        /// </summary>
        private IComparer<T> comparer;
        private static readonly T[] EmptyItems = new T[0];

        /// <summary>
        /// Initialize a new heap with the default initial capacity and comparer.
        /// </summary>
        public BinaryMinHeap()
            : this(defaultCapacity, Comparer<T>.Default)
        { }

        /// <summary>
        /// Initialize a new heap with the default comparer and with an initial capacity given
        /// </summary>
        /// <param name="capacity">The initial capacity of the heap</param>
        public BinaryMinHeap(int capacity)
            : this(capacity, Comparer<T>.Default)
        { }


        /// <summary>
        /// Initialize a new heap with the given comparer and the default initial 
        /// capacity.
        /// </summary>
        /// <param name="comparer">The comparer to be used to sort the heap</param>
        public BinaryMinHeap(IComparer<T> comparer)
            : this(defaultCapacity, comparer)
        { }

        /// <summary>
        /// Initialize a new heap with the given comparer and with an initial capacity given
        /// </summary>
        /// <param name="capacity">The initial capacity of the heap</param>
        /// <param name="comparer">The comparer to be used to sort the heap</param>
        public BinaryMinHeap(int capacity, IComparer<T> comparer)
        {
            this.count = 0;

            // Make sure the capacity is not negative
            if (capacity < 0) { capacity = 0; }

            // If the initial capacity is zero, we don't need to allocate it
            if (capacity == 0)
            {
                // Sharing one empty array avoids an allocation. Capacity is 0, so the first Insert
                // replaces it.
                items = EmptyItems;
            }
            else
            {
                // count is still zero here, so the array gets max(4, capacity) slots. For example,
                // a requested capacity of 2 becomes 4.
                EnsureCapacity(capacity);
            }

            this.comparer = comparer;
            // With a null or default comparer, Compare throws when T implements neither
            // IComparable<T> nor IComparable.
            if (this.comparer == null)
            {
                this.comparer = Comparer<T>.Default;
            }
        }

        /// <summary>
        /// Returns the count of items in this heap. Not the size of the underlying array.
        /// </summary>
        public int Count
        {
            get { return count; }
        }

        /// <summary>
        /// Gets or sets the capacity of the heap. The capacity can't be shortend to 
        /// a size smaller than the count of the items in the heap.
        /// </summary>
        public int Capacity
        {
            get { return items.Length; }
            set
            {
                // Shrinking below count would drop stored items.
                if (value < count)
                {
                    throw new ArgumentOutOfRangeException();
                }
                EnsureCapacity(value);
            }
        }

        /// <summary>
        /// Get an enumerator for the heap
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            return new Enumerator(this);
        }

        /// <summary>
        /// Get an enumerator for the heap
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return new Enumerator(this);
        }

        /// <summary>
        /// Insert a new Item into the heap. If the capacity of the heap is reached,
        /// we'll increase the underlying array by a factor of 2.
        /// </summary>
        /// <param name="item">The new item</param>
        public void Insert(T item)
        {
            // Do we need to increase capacity?
            if (!(count < Capacity))
            {
                EnsureCapacity(count + 1);
            }

            // The new item goes into the first free slot before sifting up. count must be
            // incremented first, because UpHeap ignores any index at or beyond count.
            items[count] = item;
            count++;
            UpHeap(count - 1);
            // A version change makes Current throw on every enumerator created earlier.
            version++;
        }

        /// <summary>
        /// Returns the value of the smallest item in the heap. 
        /// If the heap is empty, we'll default(T) is returned.
        /// </summary>
        /// <returns>item or default(T)</returns>
        public T Peek()
        {
            if (count > 0)
            {
                return items[0];
            }
            // For reference types this is null, and for value types it is the zero value. Either
            // one is indistinguishable from a stored item equal to it, so check Count first.
            return default(T);
        }

        /// <summary>
        /// Extract the smallest element from the heap. If the heap is empty
        /// null is returned.
        /// The heap is afterward updated to maintain the order. 
        /// </summary>
        /// <returns></returns>
        public T Extract()
        {
            // If the heap is empty, return a null pointer
            if (count <= 0)
            {
                // Same empty-heap rule as Peek: the default value comes back and nothing changes,
                // including version.
                return default(T);
            }

            // Extract the first element which will be the return value
            T ret = items[0];
            // replace the first element with the last element in the array
            items[0] = items[count - 1];
            // Clear the vacated last slot so the heap no longer holds a reference to the moved
            // item; every slot at or beyond count stays default(T).
            items[count - 1] = default(T);

            // we have one item less...
            count--;

            // update the heap if there are multiple items left
            if (count > 0)
            {
                DownHeap(0);
            }
            version++;
            return ret;
        }

        /// <summary>
        /// Remove the node from the heap. Implementation is not efficient and could be improved! 
        /// </summary>
        /// <param name="item">The node to remove. </param>
        public bool Remove(T item)
        {
            for (int i = 0; i < count; i++)
            {
                // Matching uses the comparer, not reference equality. The first item in array
                // order that compares equal is removed, which may be a different object with the
                // same priority. Only one match is removed per call.
                if (comparer.Compare(items[i], item) == 0)
                {
                    // replace the element with the last element in the array
                    items[i] = items[count - 1];
                    items[count - 1] = default(T);

                    count--;

                    // If the removed item was in the last slot, nothing was moved into it and no
                    // repair is needed. Otherwise the moved item may be larger than its children
                    // or smaller than its new parent. Both directions are tried, and at most one
                    // of them moves it.
                    if (count > i)
                    {
                        DownHeap(i);
                        UpHeap(i);
                    }
                    version++;

                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Clear the heap - the array is not resized, so the capacity is not changed.
        /// </summary>
        public void Clear()
        {
            // Only the first count slots hold items, so clearing them releases every reference.
            Array.Clear(items, 0, count);
            count = 0;
            version++;
        }

        public void TrimExcess()
        {
        }

        /// <summary>
        /// This class is only implemented due to the IEnumerable interface 
        /// </summary>
        public class Enumerator : IEnumerator<T>, System.Collections.IEnumerator, IDisposable
        {
            /// <summary>
            /// A reference to the heap this enumerator walks through
            /// </summary>
            private BinaryMinHeap<T> heap;
            /// <summary>
            /// The version of the heap. If the heap changes, this enumerator is not valid anymore.
            /// </summary>
            private int version;
            /// <summary>
            /// The current index in the run.
            /// </summary>
            private int index;

            /// <summary>
            /// This enumerator is only used for the IEnumerable&lt T &gt; interface.
            /// 
            /// This enumerator is not really efficient - we traverse the whole heap in order 
            /// of the underlying array structure, not in order of an actual extract run.
            /// 
            /// It's only implemented to conform to the IEnumerable interface - to allow using 
            /// linq or other classes / functions that require IEnumerable.
            /// </summary>
            /// <param name="heap">The heap that enumerates over its items.</param>
            public Enumerator(BinaryMinHeap<T> heap)
            {
                this.heap = heap;
                version = heap.version;
                index = -1;
            }

            /// <summary>
            /// Returns the current item.
            /// </summary>
            public T Current
            {
                get
                {
                    // is this enumerator still valid?
                    if (this.version != heap.version)
                    {
                        throw new InvalidOperationException();
                    }

                    // Items come back in array order, not sorted order. Only index 0 is guaranteed
                    // to be the smallest.
                    return heap.items[index];
                }
            }

            /// <summary>
            /// Returns the current item.
            /// </summary>
            object System.Collections.IEnumerator.Current
            {
                get
                {
                    return this.Current;
                }
            }

            /// <summary>
            /// Moves the enumerator to its next index.
            /// </summary>
            public bool MoveNext()
            {
                return (++index < heap.count);
            }

            /// <summary>
            /// Reset the enumerator to the start.
            /// </summary>
            public void Reset()
            {
                index = -1;
            }

            /// <summary>
            /// Remove the reference to the heap and finalize the enumerator.
            /// </summary>
            public void Dispose()
            {
                // After Dispose, any further MoveNext or Current call dereferences a null heap.
                heap = null;
                GC.SuppressFinalize(this);
            }
        }

        #region Heap Functions

        /// <summary>
        /// Ensure that the underlying array has ** at least ** the capacity of the argument. 
        /// </summary>
        /// <param name="capacity">The new capacity.</param>
        private void EnsureCapacity(int capacity)
        {
            // only resize if the capacity isn't sufficiently large
            if (!(capacity < count))
            {
                // we'll increase the capacity by a factor of 2 if the current item count 
                // is zero - else we use the new capacity as base.
                var newCapacity = (count == 0 ? defaultCapacity : count << 1);

                // ensure that it's larger as
                newCapacity = Math.Max(newCapacity, capacity);

                var destinationArray = new T[newCapacity];
                if (count > 0)
                {
                    Array.Copy(items, destinationArray, count);
                }
                items = destinationArray;
            }
        }

        /// <summary>
        /// Update the heap upwards to keep the minimum property given the 
        /// parent-children relation in the array structure.
        /// </summary>
        /// <param name="index">The index to update</param>
        private void UpHeap(int index)
        {
            if ((index > 0) && (index < count))
            {
                // get the index of the parent
                var parentIndex = (index - 1) >> 1;

                while (index != parentIndex)
                {
                    // are we still smaller than the parent? 
                    if (!SwapIfGrater(parentIndex, index))
                    {
                        // no, we ended up correctly, 
                        break;
                    }

                    index = parentIndex;
                    // At the root, (0 - 1) >> 1 is -1 because the shift is arithmetic. The check
                    // below stops the loop there.
                    parentIndex = (index - 1) >> 1;

                    // we reached the top of the heap
                    if (parentIndex < 0)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Update the heap downwards to keep the minimum property given the 
        /// parent-children relation in the array structure.
        /// </summary>
        /// <param name="index">The index to update</param>
        private void DownHeap(int index)
        {
            // indexes of the children 
            int left = (index << 1) + 1;
            int right = left + 1;
            int minIndex = index;


            // check if the value of the left node is smaller than 
            // the value of the parent node, if so, store the index
            // of the left node
            if (left < count &&
                comparer.Compare(items[minIndex], items[left]) > 0)
            {
                minIndex = left;
            }
            // do the same for the right node
            if (right < count &&
                comparer.Compare(items[minIndex], items[right]) > 0)
            {
                minIndex = right;
            }

            // if the index changed, we need to swap the parent and children,
            // and fix the next level of the tree too
            if (minIndex != index)
            {
                Swap(index, minIndex);
                index = minIndex;
                // The recursion depth is bounded by the tree height, about log2(count).
                DownHeap(index);
            }
        }

        /// <summary>
        /// Swap the objects a and b, iff A is greater than B.
        /// </summary>
        /// <param name="a">Index A</param>
        /// <param name="b">Index B</param>
        /// <returns>returns if an actual swap happened</returns>
        private bool SwapIfGrater(int a, int b)
        {
            // A strict comparison means an inserted item stops below the first parent that
            // compares equal to it.
            if (comparer.Compare(items[a], items[b]) > 0)
            {
                Swap(a, b);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Swap the objects in the arrays at indices a and b.
        /// </summary>
        /// <param name="a">Array index a</param>
        /// <param name="b">Array index b</param>
        private void Swap(int a, int b)
        {
            var tmp = items[a];
            items[a] = items[b];
            items[b] = tmp;
        }
        #endregion
    }
}
