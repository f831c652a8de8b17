/*
 * Process-wide singleton, reachable only through Instance, whose Tick calls
 * DisposableRecycler.CheckDispose on each tick. Dispose does nothing.
 */
using System;

namespace Unique
{
    public sealed class UniqueMain : ITickable, IDisposable
    {
        public static readonly UniqueMain Instance = new UniqueMain();

        
        private UniqueMain()
        {
            
        }

        public void Tick(float deltaTime)
        {
            DisposableRecycler.CheckDispose();            
        }

        public void Dispose()
        {
            
        }
    }
}
