/*
 * Pooled WarmUpSubstituteLeader event carrying the character that becomes team leader. Create
 * takes an instance from the static pool and sets SubstituteLeader, and Dispose returns it through
 * Recycle. OnPreRecycle leaves the reference in place, so it is replaced only by the next Create.
 */
using System;
using Unique;
using Client.Character;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// 冒泡更换队长事件
    /// 队长更换成功的事件
    /// </summary>
    public sealed class WarmUpSubstituteLeaderEvent : Client.StageEvent, IPoolItem, IDisposable
    {
        private static readonly Pool<WarmUpSubstituteLeaderEvent> _pool = new Pool<WarmUpSubstituteLeaderEvent>(() => new WarmUpSubstituteLeaderEvent());

        private WarmUpSubstituteLeaderEvent() : base(Metadata.StageEventType.WarmUpSubstituteLeader)
        {
        }

        /// <summary>
        /// 产生更换队长事件
        /// </summary>
        /// <param name="substituteLeader">新队长Character</param>
        /// <returns></returns>
        public static WarmUpSubstituteLeaderEvent Create(Character substituteLeader)
        {
            var event1 = _pool.Spawn();
            event1.SubstituteLeader = substituteLeader;
            return event1;
        }

        /// <summary>
        /// 队伍中用于担任队长位置的Character
        /// 是一个NPC类
        /// </summary>
        public Character SubstituteLeader;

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
            // This reads SubstituteLeader.ID, so it needs the leader to be set; a leader with ID
            // 15 adds "LeaderID:15" after the base text.
            return base.ToString() + String.Format("LeaderID:{0}", SubstituteLeader.ID);
        }
    }
}
