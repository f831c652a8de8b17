/*
 * Value carried with each skill event: the actor's ID and an optional skill ID, which defaults to
 * zero.
 */
using Unique;

namespace CALTAVIA.Fight
{
    public struct SkillEventParam
    {
        public int ActorId;
        public int SkillId;

        public static SkillEventParam Create(int actorId,int skillID = 0)
        {
            SkillEventParam t = new SkillEventParam();
            t.ActorId = actorId;
            t.SkillId = skillID;
            return t;
        }
    }
}
