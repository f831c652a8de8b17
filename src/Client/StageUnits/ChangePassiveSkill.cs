/*
 * Adds and removes passive skills on every battle unit chosen by the descriptor's pick data, using
 * each character's skill processor, then completes at once.
 */
using Client.Character;
using CALTAVIA;
using CALTAVIA.Fight;
using System.Collections.Generic;
using Unique;
using Unique.StageUnits;
using Metadata;

namespace Client.StageUnits
{
	public class ChangePassiveSkill : ActionBase<ChangePassiveSkillDescriptor>
	{
		public override ActionType type
		{
			get { return ActionType.ChangePassiveSkill; }
		}

		protected override void _OnStart()
		{
			// Picking is done relative to this action's owner, so the result can include the owner
			// itself or other units.
			List<Unique.StageUnits.StageUnit> stageUnits = Singleton<StageUnitManager>.Instance.PickStageUnits(_descriptor.pickData, _owner);
			for (int i = 0; i < stageUnits.Count; i++)
			{
				// Picked units that are not battle units have no character and are skipped.
				if (stageUnits[i] is BattleStageUnit)
				{
					BattleStageUnit unit = stageUnits[i] as BattleStageUnit;
					_DealCharacter(unit.Character);
				}
			}
			_Complete();
		}

		private void _DealCharacter(Client.Character.Character character)
		{
			if (character == null)
				return;
			var processor = character.GetSkillProcessor();

			// Additions run before removals, so an ID that is in both lists is created and then
			// destroyed on the same character.
			if (_descriptor.addPassiveSkillIDs != null)
			{
				for (int i = 0; i < _descriptor.addPassiveSkillIDs.Count; i++)
					processor.CreatePassiveSkill(_descriptor.addPassiveSkillIDs[i], 1);
			}
			if (_descriptor.removePassiveSkillIDs != null)
			{
				for (int i = 0; i < _descriptor.removePassiveSkillIDs.Count; i++)
					processor.DestroyPassiveSkill(_descriptor.removePassiveSkillIDs[i]);
			}
		}

		protected override void _PrepareRecycle()
		{
		}
	}

}
