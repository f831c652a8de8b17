/*
 * Picks a target for the owner from heroes and summoned enemy monsters inside its view field, then
 * completes. It waits out the cooldown and the battle start, then collects candidates into a
 * shared static list and narrows them by a specific hatred value, else by the search mode. Random
 * mode assigns a candidate directly; the hatred modes pass the survivors through SearchTarget's
 * filter and take the nearest result. On completion the character runs its shadow-unit search.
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
	public class SearchPlayer : ActionBase<SearchPlayerDescriptor>
	{
		private SearchPlayerDescriptor _desp;
		private float _searchCooldown;
		private float _ticker;
		private Character.Character _actor;
		/// <summary>
		/// Shared by all instances and cleared after every search, so it holds nothing between
		/// ticks.
		/// </summary>
		private static List<Client.Character.Character> _tempResult = new List<Client.Character.Character>();

		public override ActionType type
		{
			get { return ActionType.SearchPlayer; }
		}

		protected override void _OnStart()
		{
			_desp = _descriptor;
			var owner = _owner as BattleStageUnit;
			_actor = owner.Character;
			_searchCooldown = _desp.searchCooldown;
			// The ticker starts at the full cooldown, so the first tick searches at once.
			_ticker = _searchCooldown;
			base._OnStart();
		}

		protected override void _Tick(float deltaTime)
		{
			if (_CheckCooldown(deltaTime) == false)
				return;

			// Until the battle really starts the action keeps ticking without searching or
			// completing.
			if (Singleton<FightCoreMan>.Instance != null && Singleton<FightCoreMan>.Instance.BattleRealStart == false)
				return;

			_GetInViewFieldCharacter();
			// A positive specific hatred keeps only candidates with exactly that value.
			bool useSpecific = _desp.specificHatred > 0;
			if (useSpecific == true)
			{
				_GetSpecificHatredCharacter(_desp.specificHatred);
				// The filter removed every candidate, so the list is rebuilt and the normal search
				// mode is used instead.
				if (_tempResult.Count == 0)
				{
					useSpecific = false;
					_GetInViewFieldCharacter();
				}
			}
			if (useSpecific == false)
			{
				switch (_desp.searchMode)
				{
					case SearchPlayerMode.HatredAscending:
						_GetMinimumHatredCharacter();
						break;
					case SearchPlayerMode.HatredDescending:
						_GetMaximumHatredCharacter();
						break;
					// Random mode skips SearchTarget's filter and takes any candidate; with none,
					// the context target is cleared.
					case SearchPlayerMode.Random:
						if (_tempResult.Count > 0)
						{
							var index = Singleton<FightRandomMan>.Instance.RandomIntRange(0, _tempResult.Count);
							Character.Character ch = _tempResult[index];
							_context.targetObject.Assign(ch.stageUnit.ObjectData);
						}
						else
						{
							_context.targetObject.Clear();
						}
						StageUnits.SearchTarget.SetPreceptionContext(_preceptionContext, _context.targetObject);
						_Complete();
						_tempResult.Clear();
						return;
				}
			}
			// Any hatred ties left are passed to the shared filter, and the nearest filtered
			// target becomes the context target.
			var result = SearchTarget.GetFilterResult(_actor, _tempResult);
			SearchTarget.SetPreceptionContext(_preceptionContext, result);
			_context.targetObject.Assign(_preceptionContext.NearestTarget);
			_Complete();
			_tempResult.Clear();
		}

		private bool _CheckCooldown(float deltaTime)
		{
			// Counts up only until it reaches the cooldown and never resets, since the action
			// completes after one search.
			if (_ticker < _searchCooldown)
			{
				_ticker += deltaTime;
				return false;
			}
			return true;
		}

		private void _GetSpecificHatredCharacter(int hatred)
		{
			// Removal runs from the end so RemoveAt does not shift entries that have not been
			// checked yet.
			for (int i = _tempResult.Count - 1; i >= 0; --i)
			{
				if (_tempResult[i].Hatred != hatred)
					_tempResult.RemoveAt(i);
			}
		}
		private void _GetMinimumHatredCharacter()
		{
			// Keeps every candidate tied at the lowest hatred; hatreds 3, 1, 1 leave both
			// characters with 1.
			int min = int.MaxValue;
			for (int i = 0; i < _tempResult.Count; ++i)
			{
				if (_tempResult[i].Hatred < min)
				{
					min = _tempResult[i].Hatred;
				}
			}
			for (int i = _tempResult.Count - 1; i >= 0; --i)
			{
				if (_tempResult[i].Hatred != min)
					_tempResult.RemoveAt(i);
			}
		}
		private void _GetMaximumHatredCharacter()
		{
			// Mirrors the minimum search: all candidates tied at the highest hatred stay.
			int max = int.MinValue;
			for (int i = 0; i < _tempResult.Count; ++i)
			{
				if (_tempResult[i].Hatred > max)
				{
					max = _tempResult[i].Hatred;
				}
			}
			for (int i = _tempResult.Count - 1; i >= 0; --i)
			{
				if (_tempResult[i].Hatred != max)
					_tempResult.RemoveAt(i);
			}
		}

		private void _GetInViewFieldCharacter()
		{
			// Radius and degree are read from the character's data, which ChangeCharacterData can
			// redefine.
			float viewFieldRadius = _actor.GetCharacterData().ViewFieldRadius.Value32;
			float viewFieldDegree = _actor.GetCharacterData().ViewFieldDegree.Value32;
			_tempResult.Clear();
			
			if (_descriptor.searchForNonLeader || _descriptor.searchForLeader)
			{
				var heroes = Singleton<HeroManager>.Instance.GetEnumerator();
				while (heroes.MoveNext() == true)
				{
					Hero hero = heroes.Current.Value;
					// Leaders and non-leaders are included by separate flags; heroes are not
					// checked for camp here.
					if ((hero.IsLeader() == false && _desp.searchForNonLeader == true)
					    || (_desp.searchForLeader == true && hero.IsLeader()))
					{
						if (ActionHelper.CheckInViewField(
							_actor, hero, viewFieldRadius, viewFieldDegree) == true
						    && hero.IsActive() == true
						    && hero.Targetable == true)
						{
							_tempResult.Add(hero);
						}
					}
				}
			}
			if (_desp.searchForSummonedMonster)
			{
				var monster = Singleton<StageUnitManager>.Instance.GetStageUnits(UnitType.UnitTypeMonster);
				if (monster == null)
					return;
				var monsters = monster.GetEnumerator();
				while (monsters.MoveNext() == true)
				{
					if (Singleton<StageUnitManager>.Instance.IsSummonedMonster(monsters.Current.Value.ObjectData) == true)
					{
						SummonedMonster su = monsters.Current.Value as SummonedMonster;
						if (su == null)
							return;
						
                        Character.Character ch = su.Character;
						// Summoned monsters must also be enemies of the actor's camp, unlike
						// heroes.
						if (EffectData.IsTarget(EffectTargetType.Enemy, _actor.Camp, ch.Camp) == true
						    && ActionHelper.CheckInViewField(
							_actor, ch, viewFieldRadius, viewFieldDegree) == true
						    && ch.IsActive() == true
						    && ch.Targetable == true)
						{
							_tempResult.Add(ch);
						}
					}
				}
			}
		}

		protected override void _OnCompleted()
		{
			if (_actor != null)
				_actor.RandAISearchForShadowUnit();
		}

		protected override void _PrepareRecycle()
		{
			_actor = null;
		}
	}
}
