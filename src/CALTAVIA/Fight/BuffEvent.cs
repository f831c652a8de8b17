using System;
using Unique;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// A buff is about to start on its receiver; overlap: it stacks on one already there. Pooled
    /// like the other stage events; Dispose hands it back.
    /// </summary>
    public sealed class BuffEvent : Client.StageEvent, IPoolItem, IDisposable
    {
        private static readonly Pool<BuffEvent> _pool = new Pool<BuffEvent>(() => new BuffEvent());

        public Buff buff;
        public bool overlap;
        public int casterID;
        public int receiverID;

        private BuffEvent() : base(Metadata.StageEventType.AddBuff)
        {
        }

        public static BuffEvent Create(Buff buff, bool overlap)
        {
            var e = _pool.Spawn();
            e.buff = buff;
            e.overlap = overlap;
            e.casterID = buff.CasterID;
            e.receiverID = buff.ReceiverID;
            return e;
        }

        public void OnPreRecycle()
        {
            buff = null;
        }

        public void Dispose()
        {
            _pool.Recycle(this);
        }
    }
}
