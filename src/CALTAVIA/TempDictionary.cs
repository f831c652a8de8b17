using System;
using System.Collections.Generic;

namespace CALTAVIA
{
    /// <summary>
    /// A pooled dictionary is handed out again only to an Alloc with the comparer it was built
    /// with; one built with another comparer is dropped and a new one created.
    /// </summary>
    public class TempDictionary<TK, TV> : Dictionary<TK, TV>, IDisposable
    {
        private static readonly Stack<object> cache = new Stack<object>();

        static TempDictionary()
        {
            if(PlatformInfo.IsEditor)
                GenericTypeRoot.Register(typeof(TempDictionary<TK, TV>));
        }

        public TempDictionary(IEqualityComparer<TK> comparer) : base(comparer)
        {
        }

        public static TempDictionary<TK, TV> Alloc(IEqualityComparer<TK> comparer)
        {
            if (cache.Count > 0)
            {
                var pooled = (TempDictionary<TK, TV>)cache.Pop();
                if (Equals(pooled.Comparer, comparer ?? EqualityComparer<TK>.Default))
                    return pooled;
            }

            return new TempDictionary<TK, TV>(comparer);
        }

        public void Dispose()
        {
            // Clearing before pooling drops the references to keys and values. Using or disposing
            // the dictionary after this affects its next owner.
            this.Clear();
            cache.Push(this);
        }
    }
}
