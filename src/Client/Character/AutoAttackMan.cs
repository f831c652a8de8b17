/*
 * Steps an auto-attack through the stage template's ordered monster groups. AutoAttackMan keeps
 * the order and a cursor into it. The NextMonsterGroup leaf gathers the monster IDs of the current
 * entry, keeps running while any lives, then advances the cursor. Init must run once the current
 * stage is loaded, and Clear disables the order. ForceNormalAttack and Idle are small leaves for
 * the same trees.
 */
using System.Collections.Generic;
using Unique;
using Unique.StageUnits;
using CALTAVIA;
using CALTAVIA.Fight;

namespace Client.Character
{
    public class AutoAttackMan : Singleton<AutoAttackMan>
    {
        /// <summary>
        /// Each entry lists group IDs attacked together, and the cursor indexes the entries.
        /// </summary>
        private List<List<int>> _autoAttackMonsterOrder;
        private int _attackingIndex;

        public void Init()
        {
            _autoAttackMonsterOrder = StageManager.Instance.CurrentStage.template.autoAttackMonsterOrder;
            _attackingIndex = 0;
        }

        public void Clear()
        {
            _autoAttackMonsterOrder = null;
            // -1 makes GetCurrentAttackMonsterGroup return null until Init runs again.
            _attackingIndex = -1;
        }

        public List<int> GetCurrentAttackMonsterGroup()
        {
            if (_autoAttackMonsterOrder == null)
                return null;
            // Past the last entry, for example index 3 of a 3-entry order, null is returned, so
            // the leaf gets no targets.
            if (_attackingIndex < 0 || _attackingIndex >= _autoAttackMonsterOrder.Count)
            {
                return null;
            }
            return _autoAttackMonsterOrder[_attackingIndex];
        }

        public void NextMonsterGroup()
        {
            ++_attackingIndex;
        }
    }

    class NextMonsterGroup : BevNodeTerminal
    {
        private AutoAttackMan _man;
        protected List<int> _targets = new List<int>();

        public NextMonsterGroup()
        {
            // The singleton is captured once at construction.
            _man = Singleton<AutoAttackMan>.Instance;
        }

        protected override void _DoEnter()
        {
            // Targets are rebuilt on every entry from all groups at the cursor.
            _targets.Clear();
            var tempList = _man.GetCurrentAttackMonsterGroup();
            if (tempList == null)
                return;

            for (int i = 0; i < tempList.Count; ++i)
            {
                _targets.AddRange(StageManager.Instance.CurrentStage.template.GetMonsterInGroup(tempList[i]));
            }
        }

        protected override BevRunningStatus _DoExecute(float deltaTime)
        {
            // An empty target list, as after the last entry, keeps the node Executing instead of
            // finishing.
            if (_targets.Count > 0)
            {
                foreach (var monsterID in _targets)
                {
                    if (Singleton<StageUnitManager>.Instance.IsDeadMonster(monsterID) == false)
                    {
                        return BevRunningStatus.Executing;
                    }
                }
                // The cursor advances only when every listed monster is dead.
                _man.NextMonsterGroup();
                return BevRunningStatus.Finish;
            }
            else
                return BevRunningStatus.Executing;
        }
    }

    class ForceNormalAttack : BevNodeTerminal
    {
        private HeroBehavior _behavior;

        public void SetBehavior(HeroBehavior bev)
        {
            _behavior = bev;
        }

        protected override BevRunningStatus _DoExecute(float deltaTime)
        {
            // Casts skill slot 0 with the host as target and finishes in the same tick.
            _behavior.CastSkill(0, _behavior.Host);
            return BevRunningStatus.Finish;
        }
    }

    class Idle : BevNodeTerminal
    {
        protected override BevRunningStatus _DoExecute(float deltaTime)
        {
            // Never finishes on its own, so it ends only when its parent leaves it.
            return BevRunningStatus.Executing;
        }
    }
}
