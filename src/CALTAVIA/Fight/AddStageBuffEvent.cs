/*
 * Carries one request to add a stage buff, as the caster id, receiver id and buff id, under the
 * TryToAddStageBuff event type. Instances come only from the static pool through Create, which
 * fills all three fields. Dispose hands an instance back through the pool's Recycle, so holders
 * should stop using it after that. OnPreRecycle clears nothing, so the fields keep their last
 * values until the next Create overwrites them.
 */
using System;
using Unique;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// 为玩家添加Buff事件
    /// 表现相关
    /// </summary>
    public sealed class AddStageBuffEvent : Client.StageEvent, IPoolItem, IDisposable
    {
        /// <summary>
        /// The factory lambda is written inside the class, which is what lets the pool build
        /// instances through the private constructor.
        /// </summary>
        private static readonly Pool<AddStageBuffEvent> _pool = new Pool<AddStageBuffEvent>(() => new AddStageBuffEvent());

        private AddStageBuffEvent() : base(Metadata.StageEventType.TryToAddStageBuff)
        {
        }

        /// <summary>
        /// 为玩家添加Buff事件（FightFrameEvent使用）
        /// </summary>
        /// <param name="casterId">施加Buff者ID</param>
        /// <param name="receiverId">被施加Buff者ID</param>
        /// <param name="buffId"></param>
        /// <returns></returns>
        public static AddStageBuffEvent Create(int casterId, int receiverId, int buffId)
        {
            var event1 = _pool.Spawn();
            event1.buffId = buffId;
            event1.casterId = casterId;
            event1.receiverId = receiverId;
            return event1;
        }

        /// <summary>
        /// 表现Id（BuffUI或者StageBuffUI表）
        /// </summary>
        public int buffId;
        /// <summary>
        /// 施加Buff者ID
        /// </summary>
        public int casterId;
        /// <summary>
        /// 被施加Buff者ID
        /// </summary>
        public int receiverId;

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

        public override string ToString()
        {
            // The text is appended straight after the base text with no separator; caster 5, buff
            // 100 and receiver 7 add "5 Add stage buff 100 to 7".
            return base.ToString() + String.Format("{0} Add stage buff {1} to {2}", casterId, buffId, receiverId);
        }

        /*实例化结束*/
    }
}
