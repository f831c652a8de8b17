/*
 * A condition that completes when every monster in one group, given by descriptor.param, is dead.
 * SyncCurrent builds the target id list from the stage template, then from live group monsters and
 * the group's already dead ids. After that it evaluates completion once. Spawn events add newly
 * spawned group members, and each death event rechecks every target against the manager's dead
 * list. SyncCurrent has to run before any event arrives, because the handlers use _targets, which
 * stays null until then.
 */
using System.Collections.Generic;
using Unique;
using Unique.StageUnits;
using Client;
using Client.StageUnits;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// AchievementDesription中的param表示杀掉群怪到target个数目标
    /// </summary>
    public class KillMonsterGroupAchievement : SubAchievement
    {
        /// <summary>
        /// Group id from descriptor.param.
        /// </summary>
        int _groupID;
        /// <summary>
        /// Unit ids that must all be dead. Duplicates are avoided by the checks before each add.
        /// </summary>
        List<int> _targets;
        /// <summary>
        /// Recomputed on every death event and at sync, not latched.
        /// </summary>
        bool _dead = false;
        public KillMonsterGroupAchievement(StageSubAchievementDescriptor descriptor) : base(descriptor)
        {
            _groupID = descriptor.param;
        }

        public override void SyncCurrent()
        {
            _targets = StageManager.Instance.CurrentStage.template.GetMonsterInGroup(_groupID);
            _InitMonsterTarget();

            // 同步下数据
            _OnMonsterDead(null);
        }

        public override void Subscribe()
        {
            _SubscribeEvent(Metadata.StageEventType.MonsterDead, _OnMonsterDead);
            _SubscribeEvent(Metadata.StageEventType.MonsterSpawn, _OnMonsterSpawn);
        }

        /// <summary>
        /// Only spawns whose groupId matches are added. Ids already in the list are skipped.
        /// </summary>
        void _OnMonsterSpawn(StageEvent e)
        {
            var ev = e as MonsterSpawnEvent;
            if (ev != null)
            {
                if (ev.monster.groupId != _groupID)
                    return;

                if (_targets.IndexOf(ev.monster.UnitId) < 0)
                    _targets.Add(ev.monster.UnitId);
            }
        }

        /// <summary>
        /// Sets the flag to true when targets exist and back to false at the first id that is not
        /// dead. An empty target list is never complete. The event argument is not read, which is
        /// why SyncCurrent can pass null.
        /// </summary>
        void _OnMonsterDead(StageEvent e)
        {
            _dead = _targets.Count > 0 ? true : false;
            // 如果没有目标就不可能杀完
            for (int i = 0; i < _targets.Count;++i )
            {
                if (!Singleton<Unique.StageUnits.StageUnitManager>.Instance.IsDeadMonster(_targets[i]))
                {
                    _dead = false;
                    return;
                }
            }
        }

        /// <summary>
        /// Adds the group's live monsters and dead ids that are not yet in the list, so monsters
        /// missing from the template list still count.
        /// </summary>
        void _InitMonsterTarget()
        {
            var ss = Singleton<Unique.StageUnits.StageUnitManager>.Instance.GetStageUnits(Unique.StageUnits.UnitType.UnitTypeMonster);
            var en = ss.GetEnumerator();
            while (en.MoveNext())
            {
                if (en.Current.Value.groupId == _groupID)
                {
                    if (!_targets.Contains(en.Current.Value.UnitId))
                        _targets.Add(en.Current.Value.UnitId);
                }
            }

            // 加载已经死掉的怪物
            var dms = Singleton<StageUnitManager>.Instance.GetDeadMonsterIds(_groupID);
            for (int i = 0; i < dms.Count; ++i)
            {
                if (!_targets.Contains(dms[i]))
                    _targets.Add(dms[i]);
            }
        }

        public override bool IsCompleted
        {
            get
            {
                return _dead; 
            }
        }

        public override string ToString()
        {
            return string.Format("type={0}, completed={1}, groupID = {2}", GetType().Name, IsCompleted, _groupID);
        }

    }
}
