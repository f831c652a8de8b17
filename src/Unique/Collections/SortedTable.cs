using System.Collections.Generic;

namespace Unique.Collections
{
    /// <summary>
    /// A table kept in key order; its struct enumerator walks the pairs in that order without
    /// allocating.
    /// </summary>
    public class SortedTable<TKey, TValue> : SortedList<TKey, TValue>
    {
        public SortedTable()
        {
        }

        public SortedTable(int capacity)
            : base(capacity)
        {
        }

        public new Enumerator GetEnumerator()
        {
            return new Enumerator(this);
        }

        public struct Enumerator : IEnumerator<KeyValuePair<TKey, TValue>>
        {
            private readonly SortedTable<TKey, TValue> _table;
            private int _index;

            public Enumerator(SortedTable<TKey, TValue> table)
            {
                _table = table;
                _index = -1;
            }

            public KeyValuePair<TKey, TValue> Current
            {
                get { return new KeyValuePair<TKey, TValue>(_table.Keys[_index], _table.Values[_index]); }
            }

            public bool MoveNext()
            {
                return ++_index < _table.Count;
            }

            public void Reset()
            {
                _index = -1;
            }

            object System.Collections.IEnumerator.Current
            {
                get { return Current; }
            }

            /// <summary>
            /// Holds nothing to release; the walk is over, so it goes back before the first pair.
            /// </summary>
            public void Dispose()
            {
                _index = -1;
            }
        }
    }
}
