/*
 * Chooses one skill for the owning character by weighted random among the castable candidates of
 * highest priority, storing its ID in the shared context and completing at once. The next normal
 * attack is always a candidate; active skills are added when castable and, if a custom list is on,
 * allowed by index. The chosen normal attack yields 0 rather than its skill ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CALTAVIA;
using CALTAVIA.Fight;
using Unique;
using Unique.StageUnits;
using Metadata;

namespace Client.StageUnits
{
	public class RandomSelectSkill : ActionBase<RandomSelectSkillDescriptor>
	{
		public override ActionType type
		{
			get { return ActionType.RandomSelectSkill; }
		}
	
		protected override void _OnStart()
		{
			_randomLists.Clear();
			_context.selectedSkillID = _GetRandomSkill();
			base._OnStart();
			_Complete();
		}

		private int _GetRandomSkill()
		{
			RandomSelectSkillDescriptor desp = _descriptor;
			var owner = _owner as BattleStageUnit;
			var character = owner.Character;
			var configs = character.GetActiveSkillAIConfs();
			var skillIDs = character.GetActiveSkills();
			// Stays int.MinValue only when there is no normal attack and no castable skill.
			int maxPriority = int.MinValue;
			ConfSkillAI normal = null;
			int skill = character.GetNextNormalAttackSkill();
			if (skill > 0)
			{
				// A missing config is replaced by a cached default so the normal attack still
				// takes part.
				normal = Config.Get<ConfSkillAI>(skill, false) ?? CachedConfSkillAI.Create(skill, 1);
				_randomLists.Add(normal);
				maxPriority = normal.priority;
			}

			// by priority
			if (configs != null)
			{
				for (int i = 0; i < configs.Length; ++i)
				{
					if (desp.CustomizeList == true && desp.CustomizeSkillIDs != null)
					{
						// The custom list holds positions in the config array, not skill IDs.
						if (desp.CustomizeSkillIDs.Contains(i) == false)
							continue;
					}
					
					var config = configs[i] ?? CachedConfSkillAI.Create(skillIDs.GetItemEx(i), 2);
					if (character.CanCastSkill(config) == true)
					{
						// A candidate is added only if it ties the running maximum; e.g. normal
						// priority 1, then skills 2, 5, 3 add 2 and 5, and the trim below leaves
						// only 5.
						maxPriority = Math.Max(maxPriority, config.priority);
						if (config.priority == maxPriority)
							_randomLists.Add(config);
					}
				}
			}

			// keep only the highest priority
			for (int i = _randomLists.Count - 1; i >= 0; --i)
			{
				if (_randomLists[i].priority < maxPriority)
				{
					_randomLists [i].Dispose ();
					_randomLists.RemoveAt(i);
				}
			}

			int ret;
			var sececte = FightRandomMan.RandomSelectByWeight<ConfSkillAI>(_randomLists, (ConfSkillAI e) => e.weight);
			// Reference equality tells the normal attack apart from a skill sharing its ID, and 0
			// marks it.
			ret = ReferenceEquals(sececte, normal) == true ? 0 : sececte.skill_id;

			// Each config left in the list is disposed before clearing, including the selected
			// one, since only its ID is kept.
			_randomLists.ForEach((ConfSkillAI e) => e.Dispose());
			_randomLists.Clear();
			return ret;
		}

		protected override void _PrepareRecycle()
		{
		}
		
		/// <summary>
		/// Static and shared by every instance; it is cleared at start and end so no entries carry
		/// over between calls.
		/// </summary>
		static List<ConfSkillAI> _randomLists = new List<ConfSkillAI>();
	}
}
