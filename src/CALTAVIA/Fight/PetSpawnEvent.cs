/*
 * Pooled PetSpawn event carrying a pet unit, with the same shape as the pet death event. Create
 * takes an instance from the static pool and sets unit, and Dispose returns it through Recycle.
 * OnPreRecycle leaves the reference for the next Create to replace.
 */
using System;
using Unique;
using Client.StageUnits;


namespace CALTAVIA.Fight
{
    /// <summary>
    /// 宠物出生事件
    /// </summary>
    public sealed class PetSpawnEvent : Client.StageEvent, IPoolItem, IDisposable
    {
        private static readonly Pool<PetSpawnEvent> _pool = new Pool<PetSpawnEvent>(()=>new PetSpawnEvent());

        /// <summary>
        /// 产生一个PetSpawnEvent实例
        /// </summary>
        /// <param name="unit">要传人的宠物单元</param>
        /// <returns></returns>
        public static PetSpawnEvent Create(PetUnit unit)
        {
            var event1 = _pool.Spawn();
            // unit is the only payload, so this one assignment readies the event.
            event1.unit = unit;
            return event1;
        }

        /// <summary>
        /// 宠物单元
        /// </summary>
        public PetUnit unit;

        private PetSpawnEvent() : base( Metadata.StageEventType.PetSpawn )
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
