/*
 * Pooled ShowPetSkill event that carries only the PlayerId of the casting player. Create takes an
 * instance from the static pool and sets that id, and Dispose returns it through Recycle.
 * OnPreRecycle clears nothing because the next Create overwrites the single field.
 */
using System;
using Unique;
using Client.StageUnits;


namespace CALTAVIA.Fight
{

    /// <summary>
    /// 宠物技能名称表现事件
    /// </summary>
    public sealed class ShowPetSkillEvent : Client.StageEvent, IPoolItem, IDisposable
    {
        /// <summary>
        /// Instances are created only through this lambda, which can reach the private constructor
        /// because it is written inside the class.
        /// </summary>
        private static readonly Pool<ShowPetSkillEvent> _pool = new Pool<ShowPetSkillEvent>(() => new ShowPetSkillEvent());

        private ShowPetSkillEvent() : base(Metadata.StageEventType.ShowPetSkill)
        {
        }

        /// <summary>
        /// 产生一个宠物技能表现事件
        /// </summary>
        /// <param name="id">施法角色的Id</param>
        /// <returns></returns>
        public static ShowPetSkillEvent Create(PlayerId id)
        {
            var event1 = _pool.Spawn();
            event1.casterPlayerId = id;
            return event1;
        }

        /// <summary>
        /// 施法角色的Id
        /// </summary>
        public PlayerId casterPlayerId;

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
