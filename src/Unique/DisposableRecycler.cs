using System;
using System.Collections.Generic;
using CALTAVIA;

namespace Unique
{
    /// <summary>
    /// Objects to dispose on the main thread: Recycle queues one from anywhere (another thread,
    /// a finalizer), and CheckDispose, run each tick by UniqueMain, disposes what is queued.
    /// </summary>
    public static class DisposableRecycler
    {
        private static readonly object _lock = new object();
        private static List<IDisposable> _pending = new List<IDisposable>();
        private static List<IDisposable> _disposing = new List<IDisposable>();

        public static void Recycle(IDisposable obj)
        {
            if (obj == null)
                return;
            lock (_lock)
            {
                _pending.Add(obj);
            }
        }

        public static void CheckDispose()
        {
            lock (_lock)
            {
                if (_pending.Count == 0)
                    return;
                List<IDisposable> swap = _disposing;
                _disposing = _pending;
                _pending = swap;
            }

            // Disposed outside the lock, so a Dispose that queues another object does not block.
            for (int i = 0; i < _disposing.Count; ++i)
            {
                try
                {
                    _disposing[i].Dispose();
                }
                catch (Exception e)
                {
                    LogMan.Error("DisposableRecycler: {0}", e);
                }
            }
            _disposing.Clear();
        }
    }
}
