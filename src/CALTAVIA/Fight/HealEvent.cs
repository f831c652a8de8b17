using System;
using Unique;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// 治疗事件 (the receiver's HealInfo)
    /// 表现相关
    /// </summary>
    public sealed class HealEvent : Client.StageEvent, IPoolItem, IDisposable
    {
        private static readonly Pool<HealEvent> _pool = new Pool<HealEvent>( () => new HealEvent() );

        private HealEvent() : base( Metadata.StageEventType.Heal )
        {
        }

        public static HealEvent Create(HealInfo heal)
        {
            var event1 = _pool.Spawn();
            event1.heal = heal;
            return event1;
        }

        public HealInfo heal;

        /// <summary>
        /// A copy that outlives this pooled event (queued and merged by the damage numbers).
        /// </summary>
        public HealEvent Clone()
        {
            return Create(heal);
        }

        public void OnPreRecycle()
        {
        }

        public void Dispose()
        {
            _pool.Recycle( this );
        }

        public override string ToString()
        {
            return base.ToString() + String.Format("{0} -> {1}", heal.CasterID, heal.ReceiverID);
        }
    }
}
