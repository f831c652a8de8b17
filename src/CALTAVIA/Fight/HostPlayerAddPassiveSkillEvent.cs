/*
 * Carries the id of one passive skill added to the host player, raised as
 * HostPlayerAddPassiveSkill and built with new rather than pooled.
 */
using UnityEngine;


namespace CALTAVIA.Fight
{
    /// <summary>
    /// 玩家添加被动技能事件定义
    /// </summary>
    public class HostPlayerAddPassiveSkillEvent : Client.StageEvent
    {
        public readonly int passiveSkillID;

        /// <summary>
        /// 被动技能的创建
        /// </summary>
        /// <param name="id">被动技能ID</param>
        public HostPlayerAddPassiveSkillEvent(int id) : base(Metadata.StageEventType.HostPlayerAddPassiveSkill)
        {
            passiveSkillID = id;
        }

 	}
}
