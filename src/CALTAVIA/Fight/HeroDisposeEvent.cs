using System;
using Unique;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// A hero left the stage; HeroID is its character id. Pooled like the other stage events;
    /// Dispose hands it back.
    /// </summary>
    public sealed class HeroDisposeEvent : Client.StageEvent, IPoolItem, IDisposable
    {
        private static readonly Pool<HeroDisposeEvent> _pool = new Pool<HeroDisposeEvent>(() => new HeroDisposeEvent());

        public int HeroID { get; private set; }

        private HeroDisposeEvent() : base(Metadata.StageEventType.HeroDispose)
        {
        }

        public static HeroDisposeEvent Create(int heroID)
        {
            var e = _pool.Spawn();
            e.HeroID = heroID;
            return e;
        }

        public void OnPreRecycle()
        {
        }

        public void Dispose()
        {
            _pool.Recycle(this);
        }
    }
}
