/*
 * Tracks the monsters of one group and reports whether all, or any, of them are dead, or alive,
 * depending on descriptor flags. Targets come from the stage template's group, plus group monsters
 * that are present or recorded as dead at build. Spawn events add more. The stored result is
 * recomputed at build and on each MonsterDead event, and _CalculateImpl returns it.
 */
using CALTAVIA;
using System.Collections.Generic;
using Unique;
using Unique.StageUnits;
using CALTAVIA.Fight;
using Metadata;

namespace Client
{
    /// <summary>
    /// 怪物组中怪物死亡的监控
    /// </summary>
    public class ConditionGroupMonsterState : Condition<GroupMonsterStateDescriptor>
    {
        private bool _matchCondition = false;
        protected List<int> _targets;

        protected override bool _CalculateImpl()
        {
            return _matchCondition;
        }

        protected override void _OnBuildCompleted()
        {
            _targets = CALTAVIA.Fight.StageManager.Instance.CurrentStage.template.GetMonsterInGroup(_descriptor.groupID);

            _InitTargets();

            Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.MonsterSpawn, _OnMonsterSpawn);
            Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.MonsterDead, _OnMonsterDead);
            // An initial evaluation without an event covers deaths that happened before the
            // subscription.
            _OnMonsterDead(null);
        }

        /// <summary>
        /// Adding a spawned unit does not recompute the result; that waits for the next death
        /// event.
        /// </summary>
        private void _OnMonsterSpawn(StageEvent stageEvent)
        {
            var spawnEvent = stageEvent as MonsterSpawnEvent;
            if (spawnEvent != null && spawnEvent.monster.groupId == _descriptor.groupID)
            {
                if (!_targets.Contains(spawnEvent.monster.UnitId))
                    _targets.Add(spawnEvent.monster.UnitId);
            }
        }

        private void _OnMonsterDead(StageEvent stageEvent)
        {
            bool isdead = _descriptor.dead_alive;
            bool all_any = _descriptor.all_any;
            for (int i = 0; i < _targets.Count; ++i)
            {
                // A monster that never spawned simply counts as not dead. For example, with
                // dead_alive false such a target matches.
                bool matched = Singleton<StageUnitManager>.Instance.IsDeadMonster(_targets[i]) == isdead;
                // With all_any true the loop stops at the first mismatch and sets false. With
                // all_any false it stops at the first match and sets true.
                if (!matched && all_any)
                {
                    _matchCondition = false;
                    return;
                }

                if (matched && !all_any)
                {
                    _matchCondition = true;
                    return;
                }
            }

            // Empty targets give false. A loop that runs to the end means all matched when all_any
            // is true, or none matched when it is false.
            if (_targets.Count == 0)
            {
                _matchCondition = false;
            }
            else
                _matchCondition = all_any;
        }

        protected override void _Stop()
        {
            _targets = null;
            Singleton<StageEventManager>.Instance.UnsubscribeEvent(StageEventType.MonsterSpawn, _OnMonsterSpawn);
            Singleton<StageEventManager>.Instance.UnsubscribeEvent(StageEventType.MonsterDead, _OnMonsterDead);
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
                    }
                }
            }

            // 含有预出生并死亡的怪物
            var deadMonsters = Singleton<StageUnitManager>.Instance.GetDeadMonsterIds(_descriptor.groupID);
            for (int i = 0; i < deadMonsters.Count; ++i)
            {
                if (!_targets.Contains(deadMonsters[i]))
                    _targets.Add(deadMonsters[i]);
            }
        }
    }
}
