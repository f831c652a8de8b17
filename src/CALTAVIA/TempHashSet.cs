/*
 * A pooled HashSet. Alloc reuses a set returned through Dispose or makes a new one, and Dispose
 * clears the set and pushes it onto the type's shared stack. Disposing twice pushes it twice, so
 * two Allocs can receive the same set.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
    public class TempHashSet<T> : HashSet<T>, System.IDisposable
    {
        private static readonly Stack<object> cache = new Stack<object>();

        static TempHashSet()
        {
            if(PlatformInfo.IsEditor)
                GenericTypeRoot.Register(typeof(TempHashSet<T>));
        }

        public static TempHashSet<T> Alloc()
        {
            if (cache.Count > 0)
            {
                return (TempHashSet<T>)cache.Pop();
            }
            else
            {
                return new TempHashSet<T>();
            }
        }

        public void Dispose()
        {
            this.Clear();
            cache.Push(this);
        }
    }
}
