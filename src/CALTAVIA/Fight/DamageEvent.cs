using System;
using Unique;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// 伤害事件 (the receiver's DamageInfo)
    /// 表现相关
    /// </summary>
    public sealed class DamageEvent : Client.StageEvent, IPoolItem, IDisposable
    {
        private static readonly Pool<DamageEvent> _pool = new Pool<DamageEvent>( () => new DamageEvent() );

        private DamageEvent() : base( Metadata.StageEventType.Damage )
        {
        }

        public static DamageEvent Create(DamageInfo damage, bool casterIsShadow = false)
        {
            var event1 = _pool.Spawn();
            event1.damage = damage;
            event1.casterIsShadow = casterIsShadow;
            return event1;
        }

        public DamageInfo damage;

        /// <summary>
        /// The caster is a shadow: the hit is shown but not counted.
        /// </summary>
        public bool casterIsShadow;

        /// <summary>
        /// A copy that outlives this pooled event (queued and merged by the damage numbers).
        /// </summary>
        public DamageEvent Clone()
        {
            return Create(damage, casterIsShadow);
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
            return base.ToString() + String.Format("{0} -> {1}", damage.CasterID, damage.ReceiverID);
        }
    }
}
