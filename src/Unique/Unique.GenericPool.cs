/*
 * Keeps a stack of reusable items and hands them out through caller-supplied delegates. The
 * creator builds an item when the stack is empty, the initializer runs on every item handed out,
 * and the recycler runs before an item goes back on the stack. Clear runs the disposer on each
 * pooled item and empties the stack, so items spawned and never recycled are not reached by it.
 */
using UnityEngine;
using System.Collections;

namespace Unique
{
    using System;
    using System.Collections.Generic;

    public class GenericPool<T>
    {
        /// <summary>
        /// Because this is a stack, Spawn returns the most recently recycled item first. The 8 is
        /// only the initial capacity.
        /// </summary>
        private readonly Stack<T> _pool = new Stack<T>(8);
        protected Func<T> _creator = null;
        protected Action<T> _initializer = null;
        protected Action<T> _recycler = null;
        protected Action<T> _disposer = null;

        /// <summary>
        /// This lets subclasses assign the delegate fields themselves.
        /// </summary>
        protected GenericPool()
        {
        }
        
        public GenericPool(Func<T> creator, Action<T> initializer, Action<T> recycler, Action<T> disposer)
        {
            _creator = creator;
            _initializer = initializer;
            _recycler = recycler;
            _disposer = disposer;
        }

        public T Spawn()
        {
            if (_pool.Count > 0)
            {
                T item = _pool.Pop();
                // Reused items go through the initializer just like new ones, so it must fully
                // reset any state the recycler leaves behind.
                _initializer(item);
                return item;
            }
            else if (_creator != null)
            {
                T item = _creator();
                _initializer(item);
                return item;
            }
            else
            {
                // With an empty stack and no creator, Spawn logs this and returns default(T),
                // which is null for reference types.
                CALTAVIA.LogMan.Error("_creator is null");
            }
            return default(T);
        }

        public void Recycle(T item)
        {
            // Null items are ignored, so neither the recycler nor the stack sees them.
            if (item != null)
            {
                _recycler(item);
                _pool.Push(item);
            }
        }

        public void Clear()
        {
            Stack<T>.Enumerator enumerator = _pool.GetEnumerator();
            while (enumerator.MoveNext())
            {
                T item = enumerator.Current;
                if (item != null)
                {
                    _disposer(item);
                }
            }
            _pool.Clear();
        }
    }
}
