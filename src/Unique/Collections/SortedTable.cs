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

        public struct Enumerator : System.IDisposable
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

            /// <summary>
            /// Holds nothing to release; lets callers walk the table in a using block.
            /// </summary>
            public void Dispose()
            {
            }
        }
    }
}
