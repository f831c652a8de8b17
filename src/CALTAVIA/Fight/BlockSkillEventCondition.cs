/*
 * Event condition that passes only when the event being checked is a block; the caster, receiver
 * and effect data play no part.
 */
namespace CALTAVIA.Fight
{
	internal class BlockSkillEventCondition : SkillEventCondition
	{
		public BlockSkillEventCondition() : base(
							SkillEventConditionType.Block)
		{

		}

		public override bool Check(
					SkillEventConditionType skillEventConditionType,
					ISkillCaster caster,
					ISkillReceiver receiver,
					EffectData data)
		{
			if ( skillEventConditionType == SkillEventConditionType.Block)
				return true;
			return false;
		}
	}
}
