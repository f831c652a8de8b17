/*
 * Pooled CreateSkill event carrying a character id, a skill id and a skill level. Create takes an
 * instance from the static pool and sets all three fields, and Dispose returns it through Recycle.
 * OnPreRecycle leaves the fields untouched, so they hold their last values until the next Create
 * writes over them.
 */
using System;
using Unique;
using Client.Character;


namespace CALTAVIA.Fight
{
    /// <summary>
    /// 玩家开始创建技能事件（FightFrameEvent中使用）
    /// 表现相关
    /// </summary>
    public sealed class CreateSkillEvent : Client.StageEvent, IPoolItem, IDisposable
    {
        /// <summary>
        /// The lambda lives inside the class, so the pool can reach the private constructor;
        /// outside code has to go through Create.
        /// </summary>
        private static readonly Pool<CreateSkillEvent> _pool = new Pool<CreateSkillEvent>(() => new CreateSkillEvent());

        private CreateSkillEvent() : base(Metadata.StageEventType.CreateSkill)
        {
        }

        /// <summary>
        /// 创建一个技能创建Event对象（FightFrameEvent使用）
        /// </summary>
        /// <param name="characterId">角色ID</param>
        /// <param name="skillId">技能ID</param>
        /// <param name="skillLevel">技能等级</param>
        /// <returns></returns>
        public static CreateSkillEvent Create(int characterId, int skillId, int skillLevel)
        {
            var event1 = _pool.Spawn();
            event1.characterId = characterId;
            event1.skillId = skillId;
            event1.skillLevel = skillLevel;
            return event1;
        }

        /// <summary>
        /// 角色ID
        /// </summary>
        public int characterId;
        /// <summary>
        /// 玩家角色的技能Id
        /// </summary>
        public int skillId;
        /// <summary>
        /// 技能的等级
        /// </summary>
        public int skillLevel;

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
            // The text is appended to the base text without a separator; character 8 with skill
            // 2001 at level 3 adds "8 Create 2001, lv.3".
            return base.ToString() + String.Format("{0} Create {1}, lv.{2}", characterId, skillId, skillLevel);
        }

        /*实例化结束*/
    }
}
