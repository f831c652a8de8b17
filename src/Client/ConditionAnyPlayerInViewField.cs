/*
 * Reports whether any hero that the configured monster can see, and that its camp may target, is
 * active, targetable and of the wanted leader kind. The monster's character is found once and
 * cached in _actor. This happens at build time when the descriptor points at self, and otherwise
 * on the first calculation that finds it. Each calculation reads the view radius and degree from
 * the character data, walks every hero in HeroManager and returns true at the first match.
 */
using System.Collections.Generic;
using CALTAVIA;
using CALTAVIA.Fight;
using Unique.StageUnits;
using Metadata;
using Client.Character;
using Client.StageUnits;
using Unique;

namespace Client
{
    public class ConditionAnyPlayerInViewField : Condition<AnyPlayerInViewFieldDescriptor>
    {
        protected Character.Character _actor;

        protected override bool _CalculateImpl()
        {
            AnyPlayerInViewFieldDescriptor data = _descriptor;
            // A missing actor means either a non-self target or a failed build lookup, and both
            // are retried here on every call until a character is cached.
            if (_actor == null)
            {
                var monster = _finder.GetActor(data.monster) as StageUnit;
                if (monster == null)
                {
                    // A unit that the stage manager reports as removed will not come back, so the
                    // error result is used. Any other miss returns false and the lookup is tried
                    // again on the next call.
                    if (Singleton<StageUnitManager>.Instance.IsRemoved(data.monster.type, data.monster.id))
                        return _ResultWhenError();
                    else return false;
                }
                _actor = _GetCharacter(monster);
                if (_actor == null)
                    return _ResultWhenError();
            }

            // The view field values are read from the character data on every call, so changes to
            // them take effect on the next calculation.
            float radius = _actor.GetCharacterData().ViewFieldRadius.Value32;
            float degAngle = _actor.GetCharacterData().ViewFieldDegree.Value32;

            Dictionary<int, Hero>.Enumerator each = HeroManager.Instance.GetEnumerator();
            while (each.MoveNext())
            {
                var hero = each.Current.Value;

                // Skips heroes whose camp does not fit the descriptor's target types, as judged
                // from the monster's camp.
                if (!EffectData.IsTarget((CALTAVIA.EffectTargetType)data.targetTypes, _actor.Camp, hero.Camp))
                {
                    continue;
                }

                if (ActionHelper.CheckInViewField(_actor, hero, radius, degAngle))
                {
                    if (hero.IsActive() && hero.Targetable)
                    {
                        // Both flags may be set, in which case either kind of hero satisfies the
                        // condition. With neither flag set no hero can match, so the result is
                        // false.
                        if (data.searchForLeader && hero.IsLeader()) return true;
                        if (data.searchForNonLeader && !hero.IsLeader()) return true;
                    }
                }
            }
            return false;

        }

        protected override void _OnBuildCompleted()
        {
            AnyPlayerInViewFieldDescriptor data = _descriptor;
            if (data.monster.isSelf)
            {
                StageUnit actor = _finder.GetActor(_descriptor.monster) as StageUnit;
                if (actor != null)
                {
                    _actor = _GetCharacter(actor);
                }
                else
                {
                    LogMan.Error("Cannot Find Actor({0},{1}) In ConditionAnyPlayerInViewField.", data.monster.type, data.monster.id);
                }
            }
        }

        /// <summary>
        /// 从StageUnit中获取Character
        /// </summary>
        protected Character.Character _GetCharacter(StageUnit unit)
        {
            // Only monster units yield a character. Any other unit type logs an error and returns
            // null, which _CalculateImpl turns into the error result.
            if (unit.type == UnitType.UnitTypeMonster)
            {
                var monster = unit as Monster;
                return monster.Character;
            }
            LogMan.Error("unit.type Not Matched({0})! In ConditionAnyPlayerInViewField.", unit.type);
            return null;
        }

        protected override void _Stop()
        {
        }
    }
}
