using System;
using Unique;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// 吸血事件: the caster took back VampirismValue health from the damage it dealt.
    /// Pooled like the other stage events; Dispose hands it back.
    /// </summary>
    public sealed class VampirismEvent : Client.StageEvent, IPoolItem, IDisposable
    {
        private static readonly Pool<VampirismEvent> _pool = new Pool<VampirismEvent>(() => new VampirismEvent());

        public long VampirismValue;

        public int CasterID;

        private VampirismEvent() : base(Metadata.StageEventType.Vampirism)
        {
        }

        public static VampirismEvent Create(long vampirismValue, int casterID)
        {
            var e = _pool.Spawn();
            e.VampirismValue = vampirismValue;
            e.CasterID = casterID;
            return e;
        }

        /// <summary>
        /// A copy that outlives this pooled event (queued and summed by the damage numbers).
        /// </summary>
        public VampirismEvent Clone()
        {
            return Create(VampirismValue, CasterID);
        }

        public void OnPreRecycle()
        {
            VampirismValue = 0;
            CasterID = 0;
        }

        public void Dispose()
        {
            _pool.Recycle(this);
        }

        public override string ToString()
        {
            return base.ToString() + String.Format(" {0} +{1}", CasterID, VampirismValue);
        }
    }
}
