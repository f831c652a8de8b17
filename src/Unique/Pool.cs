using System;
using System.Collections.Generic;

namespace Unique
{
    /// <summary>
    /// Pool of IPoolItem objects: Spawn hands back the last recycled item or a new one from the
    /// creator; Recycle calls OnPreRecycle and keeps the item for the next Spawn.
    /// </summary>
    public class Pool<T> where T : IPoolItem
    {
        private readonly Stack<T> _pool = new Stack<T>();
        private readonly Func<T> _creator;

        public Pool(Func<T> creator)
        {
            _creator = creator;
        }

        public T Spawn()
        {
            if (_pool.Count > 0)
            {
                return _pool.Pop();
            }
            return _creator();
        }

        public void Recycle(T item)
        {
            if (item != null)
            {
                item.OnPreRecycle();
                _pool.Push(item);
            }
        }

        public void Clear()
        {
            _pool.Clear();
        }
    }
}
