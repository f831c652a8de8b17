/*
 * Reports whether any unit of the configured types is within range of a chosen skill of the
 * configured target unit. Setup in _TryInitialise finds the target's character and picks the
 * skill. It runs at build and is retried on each calculation until the actor is found. Calculation
 * walks the stage units of each listed type, or the host leader for UnitTypeLeaderHero, and passes
 * each character to _Condition. _Condition stores a match in _result and stops the scan.
 */
using CALTAVIA;
using CALTAVIA.Fight;
using Metadata;
using System;
using System.Collections.Generic;
using Unique.StageUnits;
using Client.Character;
using Client.StageUnits;
using Unique;

namespace Client
{
    public class ConditionAnyTargetInSkillRange : Condition<AnyTargetInSkillRangeDescriptor>
    {
        /// <summary>
        /// Copied from the descriptor at build, so the scan and the IndexOf check work on a fixed
        /// array.
        /// </summary>
        private UnitType[] unitTypes;
        private bool _initialised = false;
        private bool _result;
        private Character.Character _actor;
        private Skill _skill;

        protected override bool _CalculateImpl()
        {
            // The first call after a failed build retries setup and returns completeWhenError
            // without checking range. Range checks begin on the call after the actor is found.
            if (!_initialised)
            {
                _TryInitialise();
                return _descriptor.completeWhenError;
            }
            if (unitTypes != null)
            {
                foreach (var unitType in unitTypes)
                {
                    // The leader is checked on its own only when UnitTypeHero is not also listed.
                    // For example, [LeaderHero] checks the host leader, while [LeaderHero, Hero]
                    // skips it here and scans the hero units instead.
                    if (unitType == UnitType.UnitTypeLeaderHero)
                    {
                        if(Array.IndexOf(unitTypes, UnitType.UnitTypeHero) < 0)
                        {
                            if (!_Condition(HeroManager.Instance.GetHostLeader()))
                            {
                                return _result;
                            }
                        }
                        continue;
                    }

                    Dictionary<int, StageUnit>.Enumerator each = Singleton<StageUnitManager>.Instance.GetStageUnits(unitType).GetEnumerator();
                    while (each.MoveNext())
                    {
                        // The scan of this unit type ends at the first entry that is not a
                        // BattleStageUnit, because the cast gives no Character to test.
                        var unit = each.Current.Value as BattleStageUnit;
                        if (unit == null)
                            break;

                        if (!_Condition(unit.Character))
                        {
                            return _result;
                        }
                    }
                }
            };
            return _result;
        }

        protected override void _OnBuildCompleted()
        {
            unitTypes = _descriptor.unitTypes.ToArray();
            _TryInitialise();
        }

        protected override void _Stop()
        {
            _actor = null;
            _skill = null;
        }

        /// <summary>
        /// Returns early once an actor is cached, so repeated calls from _CalculateImpl do no
        /// further work after success. _initialised records whether an actor was found.
        /// </summary>
        private void _TryInitialise()
        {
            // 必须在所有的 Character 被创建后做初始化
            if (_actor != null) return;
            var target = _finder.GetActor(_descriptor.target) as BattleStageUnit;
            if (target != null)
            {
                _actor = target.Character;

                int skillIndex = _descriptor.skillIndex;
                // 获取目标角色的 skill
                if (target.type == UnitType.UnitTypeHero)
                {
                    var hero = target as HeroUnit;
                    if (hero != null)
                    {
                        // descriptor 特殊规定 0 为普通攻击，1、2、3 对应主动技能
                        if (skillIndex == 0)
                        {
                            int id = hero.hero.GetNextNormalAttackSkill();
                            _skill = hero.hero.GetSkillProcessor().GetSkill(id);
                        }
                        else
                            _skill = hero.hero.GetSkill(hero.hero.GetActiveSkill(skillIndex - 1));
                    }
                }
                else
                {
                    var monster = target as Monster;
                    if (monster != null)
                    {
                        // Monsters pass skillIndex unchanged to their active skill list, without
                        // the shift by one that heroes use.
                        int id = monster.Character.GetActiveSkills().GetItemEx(skillIndex);
                        _skill = monster.Character.GetSkillProcessor().GetSkill(id);
                    }
                }
            }
            _initialised = _actor != null;
        }

        /// <summary>
        /// Returns true to keep scanning and false to stop. The actor itself is skipped. A live,
        /// targetable character of a targetable camp that is within skill range sets _result and
        /// stops the scan. Shadow units count only when the actor's AISearchForShadowUnit is set.
        /// </summary>
        private bool _Condition(Character.Character character)
        {
            if (character == _actor) return true;
            if (character != null && character.IsActive() && character.Targetable
                && (_actor.AISearchForShadowUnit || !character.IsShadow)
                && EffectData.IsTarget((CALTAVIA.EffectTargetType)_descriptor.targetTypes, _actor.Camp, character.Camp)
                && _actor.TargetInSkillRange(_skill, character))
            {
                _result = true;
                return false;
            }
            return true;
        }
    }
}
