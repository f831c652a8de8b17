/*
 * A pooled event with plain public fields for the absorbed amount, the caster and the receiver.
 * Create writes all three on a spawned instance, and Dispose sends it back to the pool.
 */
using System;
using Unique;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// 吸收伤害事件: damage a receiver's buffs absorbed.
    /// 表现相关
    /// </summary>
    public sealed class SuckDamageEvent : Client.StageEvent, IPoolItem, IDisposable
    {
        private static readonly Pool<SuckDamageEvent> _pool = new Pool<SuckDamageEvent>( () => new SuckDamageEvent() );

        private SuckDamageEvent() : base( Metadata.StageEventType.SuckDamage )
        {
        }

        public static SuckDamageEvent Create(long damage, int casterID, int receiverID)
        {
            var event1 = _pool.Spawn();
            event1.damage = damage;
            event1.CasterID = casterID;
            event1.ReceiverID = receiverID;
            return event1;
        }

        public long damage;
        public int CasterID;
        public int ReceiverID;

        /// <summary>
        /// A copy that outlives this pooled event (for the queued damage numbers).
        /// </summary>
        public SuckDamageEvent Clone()
        {
            // Spawns a second pooled instance with the same values, so disposing this one leaves
            // the copy intact. The copy needs its own Dispose to return to the pool.
            return Create(damage, CasterID, ReceiverID);
        }

        /// <summary>
        /// The fields are not cleared on recycle, because Create sets all three.
        /// </summary>
        public void OnPreRecycle()
        {
        }

        public void Dispose()
        {
            _pool.Recycle( this );
        }

        public override string ToString()
        {
            // The text is appended directly after the base text.
            return base.ToString() + String.Format("{0} sucked {1} of {2}", ReceiverID, damage, CasterID);
        }
    }
}
