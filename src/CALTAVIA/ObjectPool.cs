/*
 * A per-type static pool. Alloc pops a cached instance or creates one with new T(), and Dealloc
 * pushes any non-null instance back without resetting it, so callers clear its state themselves.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CALTAVIA
{
    public class ObjectPool<T> where T : class, new()
    {
        private static readonly Stack<object> cache = new Stack<object>();

        static ObjectPool()
        {
            if(PlatformInfo.IsEditor)
                GenericTypeRoot.Register(typeof(ObjectPool<T>));
        }

        public static T Alloc()
        {
            if (cache.Count > 0)
            {
                return (T)cache.Pop();
            }
            else
            {
                return new T();
            }
        }

        public static void Dealloc(T t)
        {
            if (null != t)
            {
                cache.Push(t);
            }
        }
    }
}
