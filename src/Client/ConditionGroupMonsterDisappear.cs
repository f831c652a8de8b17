/*
 * Tracks the monsters of one group and reports whether all, or any, of them have disappeared, or
 * have not, depending on descriptor flags. At build the target list starts from the stage
 * template's group, and group monsters already present or already dead are added to it. Spawn
 * events add more. The result is recomputed only at build and on each MonsterDisappear event, and
 * _CalculateImpl just returns the stored value.
 */
using Metadata;
using System.Collections.Generic;
using CALTAVIA;
using Unique;
using Unique.StageUnits;
using CALTAVIA.Fight;
using System;

namespace Client
{
    // 怪物组消失监控
    public class ConditionGroupMonsterDisappear : Condition<GroupMonsterDisappearDescriptor>
    {
        private bool _matchCondition = false;
        private List<int> _targets;

        // 该监控覆盖序列阶段刷新的怪
        private List<int> _targetsHasSpawn = new List<int>();

        protected override bool _CalculateImpl()
        {
            return _matchCondition;
        }

        protected override void _OnBuildCompleted()
        {
            _targets = CALTAVIA.Fight.StageManager.Instance.CurrentStage.template.GetMonsterInGroup(_descriptor.groupID);

            _InitTargets();

            Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.MonsterSpawn, _OnMonsterSpawn);
            Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.MonsterDisappear, _OnMonsterDisappear);
            // Evaluates once with no event, so the result reflects monsters that vanished before
            // the subscription was made.
            _OnMonsterDisappear(null);
        }

        private void _OnMonsterSpawn(StageEvent stageEvent)
        {
            var spawnEvent = stageEvent as MonsterSpawnEvent;
            // A spawn from this group adds the unit to both lists without duplicates. It does not
            // recompute the result.
            if (spawnEvent != null && spawnEvent.monster.groupId == _descriptor.groupID)
            {
                if (_targets.IndexOf(spawnEvent.monster.UnitId) < 0)
                    _targets.Add(spawnEvent.monster.UnitId);

                if (!_targetsHasSpawn.Contains(spawnEvent.monster.UnitId))
                    _targetsHasSpawn.Add(spawnEvent.monster.UnitId);
            }
        }

        private void _OnMonsterDisappear(StageEvent stageEvent)
        {
            bool isDisappear = _descriptor.isDisappear;
            bool all_any = _descriptor.all_any;
            for (int i = 0; i < _targets.Count; ++i)
            {
                // A monster counts as disappeared only if it has spawned and no monster unit with
                // its ID remains. A template member that never spawned therefore counts as
                // present.
                bool disappear = _targetsHasSpawn.Contains(_targets[i])
                                    && Singleton<StageUnitManager>.Instance.
                                                GetStageUnit(UnitType.UnitTypeMonster, _targets[i]) == null;
                
                bool condition = (disappear == isDisappear);
                
                // With all_any true every monster must match, and the loop stops at the first
                // miss; with false any one match is enough, and it stops at the first hit.
                // Example: targets 1 and 2, isDisappear true, all_any true, monster 1 gone and
                // monster 2 never spawned. Monster 2 misses, so the result is false.
                if (!condition && all_any)
                {
                    _matchCondition = false;
                    return;
                }

                if (condition && !all_any)
                {
                    _matchCondition = true;
                    return;
                }
            }

            // No targets give false in either mode. Otherwise the loop ended without an early
            // exit, which means all matched when all_any is true, or none matched when it is
            // false.
            if (_targets.Count == 0)
            {
                _matchCondition = false;
            }
            else
                _matchCondition = all_any;
        }

        private void _InitTargets()
        {
            var monsters = Singleton<StageUnitManager>.Instance.GetStageUnits(UnitType.UnitTypeMonster);
            {
                var each = monsters.GetEnumerator();
                while (each.MoveNext())
                {
                    if (each.Current.Value.groupId == _descriptor.groupID)
                    {
                        if (!_targets.Contains(each.Current.Value.UnitId))
                            _targets.Add(each.Current.Value.UnitId);

                        if (!_targetsHasSpawn.Contains(each.Current.Value.UnitId))
                            _targetsHasSpawn.Add(each.Current.Value.UnitId);
                    }
                }
            }

            // 含有预出生并死亡的怪物
            var deadMonsters = Singleton<StageUnitManager>.Instance.GetDeadMonsterIds(_descriptor.groupID);
            for (int i = 0; i < deadMonsters.Count; ++i)
            {
                if (!_targets.Contains(deadMonsters[i]))
                {
                    _targets.Add(deadMonsters[i]);
                }
                if (!_targetsHasSpawn.Contains(deadMonsters[i]))
                    _targetsHasSpawn.Add(deadMonsters[i]);
            }
        }

        protected override void _Stop()
        {
            _targets = null;
            _targetsHasSpawn.Clear();
            // Pairs with the two subscriptions made at build.
            Singleton<StageEventManager>.Instance.UnsubscribeEvent(StageEventType.MonsterSpawn, _OnMonsterSpawn);
            Singleton<StageEventManager>.Instance.UnsubscribeEvent(StageEventType.MonsterDisappear, _OnMonsterDisappear);
        }
    }
}
