/*
 * A condition that is true when a search around the actor finds a unit, other than the currently
 * tracked nearest target, within a scaled share of the distance to that target. The actor, unit
 * types and target type are read once at build time. Without an actor, completeWhenError decides.
 */
namespace Client
{
    using Unique;
    using Unique.StageUnits;
    using Client.StageUnits;
    using CALTAVIA;
    using Metadata;
    using Client.Character;

	public class ConditionOtherTargetTooClose : Condition<OtherTargetTooCloseDescriptor>
	{
        /// <summary>
        /// Scale applied to the distance to the tracked target. For example, a target 10 units away
        /// with a ratio of 0.5 limits the search to 5 units.
        /// </summary>
        private float _ratio = Config.fight.npc.changeTargetDistanceRatio;
        private UnitType[] _unitTypes;
        private EffectTargetType _targetType;
        private ObjectData _nearestUnit = new ObjectData();
		private Client.Character.Character _actor;
		
		protected override bool _CalculateImpl ()
		{
			if (_actor == null)
			{
				return _descriptor.completeWhenError;
			}

            if(_preceptionContext.NearestTarget.IsInvaild())
				return false;
					
			BattleStageUnit nearestTarget = _finder.GetActor(_preceptionContext.NearestTarget) as BattleStageUnit;
			if (nearestTarget != null)
			{
				float distance = (nearestTarget.GetPosition() - _actor.Position).magnitude * _ratio;


                SearchTarget.Search(_actor, _unitTypes, _targetType, _nearestUnit, distance);

                // The search result is read from _nearestUnit, which is reused for every
                // evaluation.
                if (_nearestUnit.IsInvaild() == false && _nearestUnit.Equals(_preceptionContext.NearestTarget) == false)
				{
					//跟现在追踪的目标不同
					return true;
				}
			}

			return false;
		}

		protected override void _OnBuildCompleted()
		{
			BattleStageUnit self = _finder.GetActor(ObjectData.Self) as BattleStageUnit;
			if (self != null)
			{
				_actor = self.Character;
                _unitTypes = _descriptor.unitTypes.ToArray();
                _targetType = (EffectTargetType)_descriptor.targetTypes;
			}
		}

		protected override void _Stop ()
		{

		}
	}
}
