using System;
using Unique;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// A monster came into the stage. Pooled like the other stage events; Dispose hands it back.
    /// </summary>
    public sealed class MonsterSpawnEvent : Client.StageEvent, IPoolItem, IDisposable
    {
        private static readonly Pool<MonsterSpawnEvent> _pool = new Pool<MonsterSpawnEvent>(() => new MonsterSpawnEvent());

        public Client.StageUnits.Monster monster;

        private MonsterSpawnEvent() : base(Metadata.StageEventType.MonsterSpawn)
        {
        }

        public static MonsterSpawnEvent Create(Client.StageUnits.Monster monster)
        {
            var e = _pool.Spawn();
            e.monster = monster;
            return e;
        }

        public void OnPreRecycle()
        {
            monster = null;
        }

        public void Dispose()
        {
            _pool.Recycle(this);
        }
    }
}
