using System;
using Unique;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// A hero unit entered the stage (spawned or revived). Pooled like the other stage events;
    /// Dispose hands it back.
    /// </summary>
    public sealed class HeroSpawnEvent : Client.StageEvent, IPoolItem, IDisposable
    {
        private static readonly Pool<HeroSpawnEvent> _pool = new Pool<HeroSpawnEvent>(() => new HeroSpawnEvent());

        public Client.StageUnits.HeroUnit hero;

        private HeroSpawnEvent() : base(Metadata.StageEventType.HeroSpawn)
        {
        }

        public static HeroSpawnEvent Create(Client.StageUnits.HeroUnit hero)
        {
            var e = _pool.Spawn();
            e.hero = hero;
            return e;
        }

        public void OnPreRecycle()
        {
            hero = null;
        }

        public void Dispose()
        {
            _pool.Recycle(this);
        }
    }
}
