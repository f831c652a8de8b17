/*
 * A condition that is true when any unit picked by the descriptor's target filter around the
 * actor, other than the actor itself, is an active, targetable battle unit within range of a
 * chosen skill of that actor. Building resolves the actor and the skill. If the actor cannot be
 * found yet, each evaluation retries and returns completeWhenError until it succeeds. Stopping
 * clears the actor and skill.
 */
namespace Client
{
    using System.Collections.Generic;
    using Unique;
    using Unique.StageUnits;
    using CALTAVIA;
    using CALTAVIA.Fight;
    using Client.Character;
    using Client.StageUnits;
    using Metadata;

    public class ConditionNewAnyTargetInSkillRange : Condition<NewAnyTargetInSkillRangeDescriptor>
    {
		/// <summary>
		/// Set only once _TryInitialise finds an actor. The evaluation in which initialisation
		/// first succeeds still returns completeWhenError rather than scanning targets.
		/// </summary>
		private bool _initialised = false;
		private Client.Character.Character _actor;
        private Skill _skill;


        protected override bool _CalculateImpl()
        {
            if (!_initialised)
            {
                _TryInitialise();
                return _descriptor.completeWhenError;
            }

            List<StageUnit> nearStageUnits = Singleton<StageUnitManager>.Instance.PickStageUnits(_descriptor.targets, _actor.stageUnit);
            for (int i = 0; i < nearStageUnits.Count; i++)
            {
                var stageUnit = nearStageUnits[i];
                if (_Condition(stageUnit))
                {
                    return true;
                }
            }

            return false;
        }
        protected override void _OnBuildCompleted()
        {
            _TryInitialise();
        }

        protected override void _Stop()
        {
            _actor = null;
			_skill = null;

        }
		
		private void _TryInitialise()
		{
			if (_actor != null)
				return;

			// If the actor is not found, _initialised stays unset and a later evaluation
			// tries again.
			BattleStageUnit actor = _finder.GetActor(_descriptor.target) as BattleStageUnit;
			if (actor != null)
			{
				_actor = actor.Character;

				int skillIndex = _descriptor.skillIndex;

				if (actor.type == UnitType.UnitTypeHero)
				{
					HeroUnit heroUnit = actor as HeroUnit;
					if (heroUnit != null)
					{
						// Skill index zero means the hero's next normal attack, and a positive
						// index n picks active skill slot n-1; for example, index 2 reads active
						// skill 1.
						if (skillIndex == 0)
						{
							int skillID = heroUnit.hero.GetNextNormalAttackSkill();
							_skill = heroUnit.hero.GetSkillProcessor().GetSkill(skillID);
						}
						else
							_skill = heroUnit.hero.GetSkill(heroUnit.hero.GetActiveSkill(skillIndex - 1));
					}
				}
				else
				{
					Monster monster = actor as Monster;
					if (monster != null)
					{
						_actor = monster.Character;
						// For monsters the index goes straight to the active skill list with no
						// offset, unlike the hero branch.
						int skillID = monster.Character.GetActiveSkills().GetItemEx(skillIndex);
						_skill = monster.Character.GetSkillProcessor().GetSkill(skillID);
					}
				}
			}

			_initialised = _actor != null;
		}

        private bool _Condition(StageUnit target)
        {
            // The actor never counts as its own target.
            if (target == _actor.stageUnit)
				return false;

            if (!(target is BattleStageUnit))
				return false;

			BattleStageUnit targetStageUnit = target as BattleStageUnit;
			Client.Character.Character targetCharacter = targetStageUnit.Character;

			// Shadow units are accepted only when the actor's AI is set to search for shadow
			// units.
			if (targetCharacter != null && targetCharacter.IsActive() && targetCharacter.Targetable && 
				(_actor.AISearchForShadowUnit || !targetCharacter.IsShadow))
			{
				if (_actor.TargetInSkillRange(_skill, targetCharacter))
				{
					return true;
				}
			}
			return false;
        }

    }
}
