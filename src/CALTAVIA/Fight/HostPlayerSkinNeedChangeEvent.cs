/*
 * Pooled HostPlayerSkinNeedChange event with no payload, so the event type alone carries the
 * meaning. Create only takes an instance from the static pool, Dispose returns it through Recycle,
 * and OnPreRecycle has nothing to clear.
 */
using System;
using Unique;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// 玩家更换皮肤事件
    /// </summary>
    public sealed class HostPlayerSkinNeedChangeEvent : Client.StageEvent, IPoolItem, IDisposable
    {
        /// <summary>
        /// The lambda is built inside the class, which lets the pool call the private constructor.
        /// </summary>
        private static readonly Pool<HostPlayerSkinNeedChangeEvent> _pool = new Pool<HostPlayerSkinNeedChangeEvent>(()=>new HostPlayerSkinNeedChangeEvent());

        /// <summary>
        /// 创建一个玩家更换皮肤的具体Event对象（FightFrameEvent使用）
        /// </summary>
        /// <returns></returns>
        public static HostPlayerSkinNeedChangeEvent Create()
        {
            var event1 = _pool.Spawn();
            return event1;
        }

        private HostPlayerSkinNeedChangeEvent() : base(Metadata.StageEventType.HostPlayerSkinNeedChange)
        {

        }

        /// <summary>
        /// 回池前的清理
        /// </summary>
        public void OnPreRecycle()
        {
        }

        /// <summary>
        /// 释放对象放回池中（实现IDisposable接口所需方法）
        /// </summary>
        public void Dispose()
        {
            _pool.Recycle(this);
        }

        /*实例化结束*/
    }
}
