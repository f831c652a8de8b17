/*
 * Provides a struct sequence that yields nothing. Both GetEnumerator forms return a default
 * EmptyEnumerator, whose MoveNext is false on the first call, so a loop over it runs zero times.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Unique.Collections
{
    public struct EmptyEnumerable<T> : IEnumerable<T>, IEnumerable
    {
        IEnumerator<T> IEnumerable<T>.GetEnumerator()
        {
            return default(EmptyEnumerator<T>);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return default(EmptyEnumerator<T>);
        }
    }

    public struct EmptyEnumerator<T> : IEnumerator<T>, IEnumerator, IDisposable
    {
        /// <summary>
        /// Always default(T), such as 0 or null, because MoveNext never succeeds.
        /// </summary>
        public T Current { get { return default(T); } }
        object IEnumerator.Current { get { return Current; } }

        public bool MoveNext()
        {
            return false;
        }

        public void Reset()
        {
        }

        void IDisposable.Dispose()
        {
        }
    }
}
