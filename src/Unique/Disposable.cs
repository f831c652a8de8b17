using System;

namespace Unique
{
    /// <summary>
    /// Base for objects that release what they hold once: Dispose runs _DoDispose the first time
    /// only.
    /// </summary>
    public abstract class Disposable : IDisposable
    {
        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            if (IsDisposed) return;
            IsDisposed = true;
            _DoDispose();
        }

        protected abstract void _DoDispose();
    }
}
