/*
 * Pooled event of type CharacterSkinChanged that carries only an NPC id. Create takes an instance
 * from the static pool and sets npcId, and Dispose returns it through Recycle. Because
 * OnPreRecycle does nothing, the id stays on the instance until the next Create replaces it.
 */
using System;
using Unique;
using Client.Character;
using UnityEngine;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// NPC皮肤改变事件
    /// </summary>
    public sealed class CharacterSkinChangedEvent : Client.StageEvent, IPoolItem, IDisposable
    {
        private static readonly Pool<CharacterSkinChangedEvent> _pool = new Pool<CharacterSkinChangedEvent>(() => new CharacterSkinChangedEvent());

        private CharacterSkinChangedEvent() : base(Metadata.StageEventType.CharacterSkinChanged)
        {
        }

        /// <summary>
        /// 创建一个NPC皮肤改变的事件
        /// </summary>
        /// <param name="npcId">NPCID</param>
        /// <returns></returns>
        public static CharacterSkinChangedEvent Create(int npcId)
        {
            // npcId is the only payload, so setting it here fully prepares the event.
            var event1 = _pool.Spawn();
            event1.npcId = npcId;
            return event1;
        }

        /// <summary>
        /// NPC的唯一编号
        /// </summary>
        public int npcId;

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
    }
}
