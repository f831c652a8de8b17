/*
 * Pooled RemoveBuff event carrying the buff being removed and whether the removal came from a
 * timeout. Create takes an instance from the static pool and sets both fields, and Dispose returns
 * it through Recycle. OnPreRecycle clears nothing, so the buff reference stays until the next
 * Create writes over it.
 */
using System;
using Unique;
using Client.Character;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// 玩家buff超时事件
    /// 表现相关
    /// </summary>
    public sealed class RemoveBuffEvent : Client.StageEvent, IPoolItem, IDisposable
    {
        private static readonly Pool<RemoveBuffEvent> _pool = new Pool<RemoveBuffEvent>( () => new RemoveBuffEvent() );

        private RemoveBuffEvent() : base( Metadata.StageEventType.RemoveBuff )
        {
        }

        /// <summary>
        /// 创建一个通知buff是否超时的Event对象（FightFrameEvent使用）
        /// </summary>
        /// <param name="buff">当前buff</param>
        /// <param name="timeout">true表示超时，false表示未超时</param>
        /// <returns></returns>
        public static RemoveBuffEvent Create(Buff buff, bool timeout)
        {
            var event1 = _pool.Spawn();
            event1.buff = buff;
            event1.timeout = timeout;
            return event1;
        }

        /// <summary>
        /// 当前buff
        /// </summary>
        public Buff buff;
        /// <summary>
        /// 是否超时
        /// true表示超时，false表示未超时
        /// </summary>
        public bool timeout;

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
            _pool.Recycle( this );
        }

        public override string ToString()
        {
            // This reads the receiver and the id from buff, so it needs a non-null buff; buff 40
            // on receiver 9 adds "9 remove buff 40" after the base text.
            return base.ToString() + String.Format("{0} remove buff {1}", buff.ReceiverID, buff.ID);
        }

        /*实例化结束*/
    }
}
