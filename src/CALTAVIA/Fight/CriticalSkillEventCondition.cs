/*
 * Event condition that passes only when the event being checked is a critical hit; the caster,
 * receiver and effect data are ignored, and only the base fields are serialized.
 */
namespace CALTAVIA.Fight
{
    public class CriticalSkillEventCondition : SkillEventCondition
    {
        public CriticalSkillEventCondition() : base(
                            SkillEventConditionType.Critical)
        {

        }

        public override bool Check(
                    SkillEventConditionType skillEventConditionType,
                    ISkillCaster caster,
                    ISkillReceiver receiver,
                    EffectData data)
        {
            if (skillEventConditionType == SkillEventConditionType.Critical)
                return true;
            return false;
        }
    }
}
