using System;
using System.Collections.Generic;

namespace CALTAVIA
{
    /// <summary>
    /// The comparer passed to Alloc only applies to a newly created dictionary. A pooled one keeps
    /// the comparer it was built with.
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
                return (TempDictionary<TK, TV>)cache.Pop();
            }
            else
            {
                return new TempDictionary<TK, TV>(comparer);
            }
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
