using System;
using Unique;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// 抵抗事件: a receiver resisted a damage of an attribute (IsDamage) or a control.
    /// 表现相关
    /// </summary>
    public sealed class ResistEvent : Client.StageEvent, IPoolItem, IDisposable
    {
        private static readonly Pool<ResistEvent> _pool = new Pool<ResistEvent>( () => new ResistEvent() );

        private ResistEvent() : base( Metadata.StageEventType.Resist )
        {
        }

        public static ResistEvent Create(bool isDamage, ControlType controlType, int casterID, int receiverID, DamageAttribute damageType)
        {
            var event1 = _pool.Spawn();
            event1.IsDamage = isDamage;
            event1.ControlType = controlType;
            event1.CasterID = casterID;
            event1.ReceiverID = receiverID;
            event1.DamageType = damageType;
            return event1;
        }

        /// <summary>
        /// true: a damage was resisted (DamageType); false: a control (ControlType)
        /// </summary>
        public bool IsDamage;
        public ControlType ControlType;
        public int CasterID;
        public int ReceiverID;
        public DamageAttribute DamageType;

        /// <summary>
        /// A copy that outlives this pooled event (for the queued damage numbers).
        /// </summary>
        public ResistEvent Clone()
        {
            return Create(IsDamage, ControlType, CasterID, ReceiverID, DamageType);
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
            return base.ToString() + String.Format("{0} resist {1} of {2}", ReceiverID, IsDamage ? DamageType.ToString() : ControlType.ToString(), CasterID);
        }
    }
}
