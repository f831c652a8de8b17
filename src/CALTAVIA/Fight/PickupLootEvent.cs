using System;
using Client.Character;
using Unique;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// A dropped item was picked up: what it was, how much rage it carried and the hero it went
    /// to. Pooled like the other stage events; Dispose hands it back.
    /// </summary>
    public sealed class PickupLootEvent : Client.StageEvent, IPoolItem, IDisposable
    {
        private static readonly Pool<PickupLootEvent> _pool = new Pool<PickupLootEvent>(() => new PickupLootEvent());

        public Metadata.ConfFight.LootViewInfo Info { get; private set; }
        public long Count { get; private set; }
        public Hero Owner { get; private set; }

        private PickupLootEvent() : base(Metadata.StageEventType.PickupLoot)
        {
        }

        public static PickupLootEvent Create(Metadata.ConfFight.LootViewInfo info, long count, Hero owner)
        {
            var e = _pool.Spawn();
            e.Info = info;
            e.Count = count;
            e.Owner = owner;
            return e;
        }

        public void OnPreRecycle()
        {
            Info = null;
            Owner = null;
        }

        public void Dispose()
        {
            _pool.Recycle(this);
        }
    }
}
