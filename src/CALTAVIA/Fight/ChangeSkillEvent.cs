/*
 * Carries a caster id and three skill-id arrays under the ChangeSkill event type; it is built with
 * new, not pooled.
 */
using UnityEngine;



namespace CALTAVIA.Fight
{
    /// <summary>
    /// 技能替换事件定义
    /// </summary>
    public class ChangeSkillEvent : Client.StageEvent
    {
        public readonly int casterID;
        public readonly int[] attackSkills;
        public readonly int[] skills;
        public readonly int[] passiveSkills;

        /// <summary>
        /// 技能的创建
        /// </summary>
        /// <param name="casterID"></param>
        /// <param name="attackSkills"></param>
        /// <param name="skills"></param>
        /// <param name="passiveSkills"></param>
        public ChangeSkillEvent(int casterID, int[] attackSkills, int[] skills, int[] passiveSkills) : base(Metadata.StageEventType.ChangeSkill)
        {
            this.casterID = casterID;
            // The arrays are stored by reference, not copied, so readonly fixes only which arrays
            // are held; later changes the caller makes to their contents show through to
            // listeners.
            this.attackSkills = attackSkills;
            this.skills = skills;
            this.passiveSkills = passiveSkills;
        }

    }
}
