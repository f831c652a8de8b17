/*
 * Condition that checks whether units lie farther than a set distance from an owner actor,
 * comparing squared distances. The owner and its camp are resolved on the first calculation and
 * cached, and a missing owner gives the error result. It then measures against one of three
 * targets: a given unit, the owner's master, or every unit of the listed types whose camp passes
 * the target filter.
 */
namespace Unique
{
	using Metadata;
	using UnityEngine;
	using System.Collections.Generic;
	using Unique.StageUnits;
	using Client;
	using Client.StageUnits;
	using Client.Character;
	using CALTAVIA;
	using CALTAVIA.Fight;

	public class ConditionOnDistanceExceed : Condition<OnDistanceExceedDescriptor> 
	{
		ITransformObject _target;
		ITransformObject _owner;
		float _sqrDistance;
		OnDistanceExceedDescriptor _desp;
		CALTAVIA.EffectCampType _ownerCamp;

		protected override void _OnBuildCompleted()
		{
			// Squared once here so checks can compare sqrMagnitude without square roots. For
			// example, a distance of 5 is stored as 25.
			_sqrDistance = _descriptor.distance * _descriptor.distance;
			_desp = _descriptor;
		}

		protected override bool _CalculateImpl()
		{
			if(_owner == null)
			{
				_owner = _finder.GetActor(_desp.monster) as ITransformObject;		
				if(_owner == null)
					return _ResultWhenError();

				// Bench is the fallback camp when the owner is not a battle unit with a character.
				_ownerCamp = CALTAVIA.EffectCampType.Bench;
				BattleStageUnit owner = _owner as BattleStageUnit;
				if(owner != null && owner.Character != null)
					_ownerCamp = owner.Character.Camp;
			}

			if(_desp.givenUnit)
			{
				if(_target == null)
					_target = StageUnitManager.Instance.GetSimpleTransformObject(_desp.target.GetData(_context));	

				if(_target != null)
				{
					// A destroyed target is dropped, so the next calculation looks it up again;
					// this calculation returns the error result.
					if(_target.IsDestroyed)
						_target = null;
					else
						return (_target.GetPosition() - _owner.GetPosition()).sqrMagnitude > _sqrDistance;
				}

				return _ResultWhenError();
			}
			else if(_desp.master)
			{
				SummonedMonster monster = _owner as SummonedMonster;
				if(monster != null)
				{
					ObjectData master = monster.GetMasterObjectData();
					if(master != null)
					{
						ITransformObject transformMaster = StageUnitManager.Instance.GetSimpleTransformObject(monster.GetMasterObjectData());
						if(transformMaster != null && !transformMaster.IsDestroyed)
						{											
							return (transformMaster.GetPosition() - _owner.GetPosition()).sqrMagnitude> _sqrDistance;
						}
					}
				}
				return _ResultWhenError();
			}
			else
			{				
				// In Any mode, the first matching unit beyond range returns true. In All mode, any
				// matching unit within range clears all. With no matching units at all, All gives
				// true and Any gives false.
				bool any = _descriptor.any_or_all == Area_Any_Or_All.Any;
				bool all = !any;

				for(int i = 0; i < _desp.unitTypes.Count; ++i)
				{
					UnitType type = _desp.unitTypes[i];				
					if(type == UnitType.UnitTypeLeaderHero)
					{
						// The leader hero is fetched directly at index 0 instead of by walking the
						// type's unit dictionary.
						BattleStageUnit su = StageUnitManager.Instance.GetStageUnit(type, 0) as BattleStageUnit;
						if(su != null && su.Character != null)
						{
							if(EffectData.IsTarget( (EffectTargetType)_desp.targetTypes, _ownerCamp, su.Character.Camp))
							{
								if((su.GetPosition() - _owner.GetPosition()).sqrMagnitude > _sqrDistance)
								{
									if(any)
										return true;
								}
								else
								{
									all = false;
								}
							}
						}
					}
					else
					{
						Dictionary<int, StageUnit> units = StageUnitManager.Instance.GetStageUnits(type);
						var enumerator = units.GetEnumerator();
						while(enumerator.MoveNext())
						{
							BattleStageUnit su = enumerator.Current.Value as BattleStageUnit;
							if(su != null && su.Character != null)
							{
								if(EffectData.IsTarget( (EffectTargetType)_desp.targetTypes, _ownerCamp, su.Character.Camp))
								{
									if((su.GetPosition() - _owner.GetPosition()).sqrMagnitude > _sqrDistance)
									{
										if(any)
											return true;
									}
									else
									{
										all = false;
									}
								}
							}
						}
					}
				}

				return all;
			}
		}

		protected override void _Stop() 
		{
		}
	}
}
