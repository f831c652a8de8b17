/*
 * Reports whether any character of the configured unit types lies inside the view field of the
 * configured target unit and belongs to a camp it may target. _TryInitialise finds the target unit
 * and its character and caches the view radius and angle. It runs at build and again on each
 * calculation until it succeeds. Calculation hands the cached _Condition delegate to the stage
 * manager's character iteration, and the delegate records a match in _result.
 */
using Client.Character;
using Client.StageUnits;
using CALTAVIA;
using CALTAVIA.Fight;
using Metadata;
using System;
using Unique;
using Unique.StageUnits;

namespace Client
{
    public class ConditionAnyTargetInViewField : Condition<AnyTargetInViewFieldDescriptor>
    {
        private UnitType[] unitTypes;
        private bool _initialised = false;
        private bool _result;
        private BattleStageUnit _target;
        private Client.Character.Character _actor;

        protected override bool _CalculateImpl()
        {
            if (!_initialised)
            {
                // Until both the target and its character are found, each call retries setup and
                // reports completeWhenError without checking the view field.
                _TryInitialise();
                return _descriptor.completeWhenError;
            }
            
            Singleton<StageUnitManager>.Instance.IterateCharacter(unitTypes, _action);
            return _result;
        }


        /// <summary>
        /// Read once during setup, so later changes to the character's view field data are not seen
        /// by this condition.
        /// </summary>
        private float _radius;
        private float _angle_0_1;
        private Func<Character.Character, bool> _action;
        protected override void _OnBuildCompleted()
        {
            // The delegate is created once here, so each calculation passes the same instance.
            _action = _Condition;
            unitTypes = _descriptor.unitTypes.ToArray();
            _TryInitialise();
        }

        protected override void _Stop()
        {
            _target = null;
            _actor = null;
        }

        private void _TryInitialise()
        {
            if (_target != null && _actor != null) return;
            if (_target == null)
            {
                _target = _finder.GetActor(_descriptor.target) as BattleStageUnit;
            }
            if (_target != null)
            {
                _actor = _target.Character;
                if (_actor != null)
                {
                    _radius = _actor.GetCharacterData().ViewFieldRadius.Value32;
                    _angle_0_1 = _actor.GetCharacterData().ViewFieldDegree.Value32;
                    _initialised = true;
                }
            }
        }

        private bool _Condition(Character.Character character)
        {
            // Returning true keeps the iteration going, and returning false stops it after the
            // first match. The actor itself is skipped.
            if (character == _actor) return true;
            if (character != null && character.IsActive() && character.Targetable)
            {
                if (ActionHelper.CheckInViewField(_actor, character, _radius, _angle_0_1))
                {
                    if (EffectData.IsTarget((CALTAVIA.EffectTargetType)_descriptor.targetTypes, _actor.Camp, character.Camp))
                    {
                        _result = true;
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
