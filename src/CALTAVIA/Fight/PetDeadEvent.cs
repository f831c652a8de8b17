/*
 * Pooled PetDead event carrying the pet unit that died. Create takes an instance from the static
 * pool and sets unit, and Dispose returns it through Recycle. OnPreRecycle leaves unit in place,
 * so the reference stays on the pooled instance until the next Create overwrites it.
 */
using System;
using Unique;
using Client.StageUnits;


namespace CALTAVIA.Fight
{
    /// <summary>
    /// 宠物死亡事件
    /// </summary>
    public sealed class PetDeadEvent : Client.StageEvent, IPoolItem, IDisposable
    {
        /// <summary>
        /// The factory lambda sits inside the class, so the pool can use the private constructor.
        /// </summary>
        private static readonly Pool<PetDeadEvent> _pool = new Pool<PetDeadEvent>(()=>new PetDeadEvent());

        /// <summary>
        /// 创建一个PetDeadEvent实例
        /// </summary>
        /// <param name="unit">要传人的死亡单元</param>
        /// <returns></returns>
        public static PetDeadEvent Create(PetUnit unit)
        {
            var event1 = _pool.Spawn();
            event1.unit = unit;
            return event1;
        }

        /// <summary>
        /// 死亡单元
        /// </summary>
        public PetUnit unit;

        private PetDeadEvent() : base( Metadata.StageEventType.PetDead )
        {
        }

        /// <summary>
        /// 对象池回收前调用，用于清理。
        /// </summary>
        public void OnPreRecycle()
        {
        }

        /// <summary>
        /// 释放对象放回池中（实现IDisposable接口所需方法）
        /// </summary>
        public void Dispose()
        {
            _pool.Recycle( this );
        }
    }
}
