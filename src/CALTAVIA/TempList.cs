/*
 * A pooled List. Alloc pops a list from a per-type stack or creates one, and Dispose clears the
 * list and returns it to the stack, so a using block hands it back. The disposed flag keeps a
 * repeated Dispose from pushing the same list again.
 */
using System.Collections.Generic;
using System;

namespace CALTAVIA
{
    public class TempList<T> : List<T>, IDisposable
    {
        private static readonly Stack<object> cache = new Stack<object>();

        private bool disposed;

        /// <summary>
        /// The list itself, for callers that hand the pooled list on as a plain list.
        /// </summary>
        public List<T> Value { get { return this; } }

        static TempList()
        {
            if (PlatformInfo.IsEditor)
                GenericTypeRoot.Register(typeof(TempList<T>));
        }

        public static TempList<T> Alloc()
        {
            if (cache.Count > 0)
            {
                // 这里认为得到的一个临时列表应该要被Dispose掉,如果没有被释放则警告
                TempList<T> retList = (TempList<T>)cache.Pop();
                if (!retList.disposed)
                {
                    LogMan.Warning("注意，Alloc得到的对象还没有被Dispose");
                }
                // Reset on checkout so that the holder's next Dispose returns the list to the
                // pool; later Disposes only clear it until it is allocated again.
                retList.disposed = false;
                return retList;
            }
            else
            {
                return new TempList<T>();
            }
        }

        public void Dispose()
        {
            this.Clear();

            if (!this.disposed)
            {
                this.disposed = true;
                cache.Push(this);
            }
        }
    }
}
