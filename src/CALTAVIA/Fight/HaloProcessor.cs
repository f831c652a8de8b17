/*
 * Keeps one HaloSkill per passive-skill id for a single receiver, each built from SkillDataManager
 * passive data and the caster given when it is added. AddHalo reuses an entry at the same level
 * and replaces it at any other level, RemoveHalo drops one entry, and Clear, Reset and Destroy
 * empty the map. Tick advances every halo only while the receiver exists and is active.
 * PutHaloSkillEvent forwards each passive event to every stored halo.
 */
using UnityEngine;
using System.Collections.Generic;

using Unique;

using IDAssigner = System.UInt64;

namespace CALTAVIA.Fight
{
    public class HaloProcessor 
    {
        private ISkillReceiver receiver;
        /// <summary>
        /// Keyed by skill id, so a receiver holds at most one halo per id, whichever caster added
        /// it.
        /// </summary>
        private readonly Dictionary<int, HaloSkill> _HaloSkillMap = new Dictionary<int, HaloSkill>();
        public HaloProcessor(ISkillReceiver receiver)
        {
            this.receiver = receiver;
        }
        public void Destroy()
        {
            Clear();
        }

        public void Clear()
        {
            DestroyAllHalos();
        }

        public void Reset()
        {
            DestroyAllHalos();
        }

        private bool HasHalo(int id)
        {
            return _HaloSkillMap.ContainsKey(id);
        }

        public HaloSkill GetHalo(int id)
        {
            if (HasHalo(id))
            {
                return _HaloSkillMap[id];
            }

            return null;
        }

        public HaloSkill AddHalo(ISkillCaster caster, int id, int level)
        {
            if (HasHalo(id))
            {   
                var halo = _HaloSkillMap[id];
                // At the same level the stored halo is switched on and returned, and the caster
                // argument is ignored. At any other level the old halo is switched off before it
                // is replaced.
                if (halo.Data.GetLevel() == level)
                {
                    halo.IsEffecting = true;
                    return halo;
                }
                else
                {
                    halo.IsEffecting = false;
                }
            }

            var data = SkillDataManager.Instance.GetPassiveSkillData(id, level);
            // If there is no data for this id and level, null is returned and any old halo stays
            // in the map with IsEffecting false.
            if (data != null)
            {
                var halo = new HaloSkill(data, caster, receiver);
                _HaloSkillMap[id] = halo;
                _HaloSkillMap[id].IsEffecting = true;
                return halo;
            }
            return null;
        }

        public bool RemoveHalo(int id)
        {
            var halo = GetHalo(id);
            if (halo != null)
            {
                halo.IsEffecting = false;
                _HaloSkillMap.Remove(id);
                return true;
            }
            return false;
        }

        public void DestroyAllHalos()
        {
            // Unlike RemoveHalo, this drops the entries without setting IsEffecting to false.
            _HaloSkillMap.Clear();
        }

        public void Tick(float deltaTime)
        {
            if (receiver != null && receiver.IsActive())
            {
                _TickHalo(deltaTime);
            }
        }

        private void _TickHalo(float deltaTime)
        {
            var it = _HaloSkillMap.GetEnumerator();
            while (it.MoveNext())
            {
                var skill = it.Current.Value;
                skill.Tick(deltaTime);
            }
        }

        // 光环技能的事件冒泡
        public void PutHaloSkillEvent(PassiveSkillEventType e, SkillEventParam param)
        {
            var it = _HaloSkillMap.GetEnumerator();
            while(it.MoveNext())
            {
                var skill = it.Current.Value;
                skill.FireEvent(e, param);
            }
        }
    }
}
