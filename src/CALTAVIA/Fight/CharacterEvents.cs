/*
 * Two pooled stage events: one reports that a character's data of a given type changed, and the
 * other reports that a caster's skill was interrupted. Each class owns a static pool. Create takes
 * an instance from that pool and fills every payload field, and Dispose hands it back through
 * Recycle. CharacterDataChangedEvent drops its character reference in OnPreRecycle, while
 * SkillInterruptedEvent keeps its two ids until the next Create overwrites them.
 */
using System;
using Unique;
using Client.Character;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// 角色属性变化事件对象池
    /// </summary>
    public class CharacterDataChangedEvent : Client.StageEvent, IPoolItem, IDisposable
    {
        /// <summary>
        /// Instances are built only through this factory, since the constructor is private.
        /// </summary>
        private static readonly Pool<CharacterDataChangedEvent> _pool = new Pool<CharacterDataChangedEvent>(() => new CharacterDataChangedEvent());

        /// <summary>
        /// 属性变化的角色
        /// </summary>
        public Character target;

        /// <summary>
        /// 变化的属性类型
        /// </summary>
        public Metadata.ChangeCharacterDataDescriptor.CharacterDataType dataType;

        private CharacterDataChangedEvent() : base(Metadata.StageEventType.CharacterDataChanged)
        {
        }

        /// <summary>
        /// 产生一个通知角色属性变化的事件对象
        /// </summary>
        /// <param name="t">角色</param>
        /// <param name="type">类型</param>
        /// <returns></returns>
        public static CharacterDataChangedEvent Create(Character t, Metadata.ChangeCharacterDataDescriptor.CharacterDataType type)
        {
            // Both fields are set on every call, so the returned event carries only this call's
            // values.
            var event1 = _pool.Spawn();
            event1.target = t;
            event1.dataType = type;
            return event1;
        }

        /// <summary>
        /// 回池前的清理
        /// </summary>
        public void OnPreRecycle()
        {
            // Only the reference field is cleared; dataType is an enum value and is simply
            // overwritten by the next Create.
            target = null;
        }

        /// <summary>
        /// 释放对象放回池中（实现IDisposable接口所需方法）
        /// </summary>
        public void Dispose()
        {
            _pool.Recycle(this);
        }
    }

    /// <summary>
    /// 技能被打断
    /// </summary>
    public sealed class SkillInterruptedEvent : Client.StageEvent, IPoolItem, IDisposable
    {
        private static readonly Pool<SkillInterruptedEvent> _pool = new Pool<SkillInterruptedEvent>(() => new SkillInterruptedEvent());

        private SkillInterruptedEvent() : base(Metadata.StageEventType.SkillInterrupted)
        {
        }

        /// <summary>
        /// 产生一个技能打断事件对象
        /// </summary>
        /// <param name="skillID">技能ID</param>
        /// <param name="casterID">施法角色ID</param>
        /// <returns></returns>
        public static SkillInterruptedEvent Create(int skillID, int casterID)
        {
            var event1 = _pool.Spawn();
            event1.SkillID = skillID;
            event1.CasterID = casterID;
            return event1;
        }

        /// <summary>
        /// 技能ID
        /// </summary>
        public int SkillID;

        /// <summary>
        /// 施法角色ID
        /// </summary>
        public int CasterID;

        /**
         * 克隆Event，为了处理服务器推送过来的CastCancel数据，有些情况只有一个casterID，但是客户端端收到事件后需要打断skillID的技能
         * 所以， 这里需要克隆一个Event出来，并针对SkillID赋值，然后Queue到客户端，告诉客户端去打断指定技能。
         */

        /// <summary>
        /// 克隆一个技能打断事件对象
        /// </summary>
        /// <returns></returns>
        public SkillInterruptedEvent Clone()
        {
            // The copy is made through Create, so it comes from the same pool with the same
            // SkillID and CasterID, and it needs its own Dispose separate from the original.
            var e = Create(SkillID, CasterID);
            return e;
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

        public override string ToString()
        {
            // The text is appended with no separator; skill 301 from caster 12 adds
            // "SkillID:301,Caster:12".
            return base.ToString() + String.Format("SkillID:{0},Caster:{1}", SkillID, CasterID);
        }
    }
}
