/*
 * Manages one caster's active skills and passive skills. Each kind has a live map keyed by id,
 * plus a pending-add map and a pending-delete map. Create and Destroy calls only write to the
 * pending maps. Tick applies all deletes, then all adds, and only then ticks, so the live maps
 * change only at the start of a tick. Lookups combine the three maps, so callers see a create or
 * destroy at once. Queued passive changes are applied even while the caster is inactive, but halos
 * tick only while it is active. UpdateHalos forces that step with zero time.
 */
using UnityEngine;
using System.Collections.Generic;

using Unique;

namespace CALTAVIA.Fight
{
    public class SkillProcessor
    {
        private ISkillCaster caster;
        /// <summary>
        /// The live maps change only in _TickSkill and _TickPassiveSkill, so create or destroy
        /// calls made while a live map is being enumerated do not modify it.
        /// </summary>
        private readonly Dictionary<int, Skill> _skillMap = new Dictionary<int, Skill>();
        private readonly Dictionary<int, PassiveSkill> _passiveSkillMap = new Dictionary<int, PassiveSkill>();
        /// <summary>
        /// An id can sit in both its pending-add map and its pending-delete map at once, after a
        /// destroy followed by a create. Deletes are applied first, so the pending add wins at the
        /// next tick.
        /// </summary>
        private readonly Dictionary<int, Skill> _prepareAddSkills = new Dictionary<int, Skill>();
        private readonly Dictionary<int, PassiveSkill> _prepareAddPassiveSkills = new Dictionary<int, PassiveSkill>();
        private readonly Dictionary<int, Skill> _prepareDeleteSkills = new Dictionary<int, Skill>();
        private readonly Dictionary<int, PassiveSkill> _prepareDeletePassiveSkills = new Dictionary<int, PassiveSkill>();
        public SkillProcessor(ISkillCaster caster)
        {
            this.caster = caster;
        }
        public void Destroy()
        {
            Clear();
        }

        public void Clear()
        {
            DestroyAllSkills();
        }

        public void ClearOnlySkills()
        {
            DestroyOnlyAllSkills();
        }

        public void Reset()
        {
            // Stops live skills and resets their cooldowns, and stops live passive skills, but
            // removes nothing. Pending adds are not touched.
            StopAllSkills();
        }

        /// <summary>
        /// A pending delete hides the id even if it is still in the live map, so callers see a
        /// removal at once; a pending add made after the delete shows the id again.
        /// </summary>
        public bool HasSkill(int id)
        {
            return _prepareAddSkills.ContainsKey(id) || (_skillMap.ContainsKey(id) && !_prepareDeleteSkills.ContainsKey(id));
        }

        public bool HasPassiveSkill(int id)
        {
            return _prepareAddPassiveSkills.ContainsKey(id) || (_passiveSkillMap.ContainsKey(id) && !_prepareDeletePassiveSkills.ContainsKey(id));
        }

        public Skill GetSkill(int id)
        {
            if (HasSkill(id))
            {
                // Checks the pending-add map first, so a skill created this frame is found before
                // it has been ticked, even over a live one pending delete.
                var d = _prepareAddSkills.GetEx(id);
                if(d == null)
                {
                    d = _skillMap.GetEx(id);
                }
                return d;
            }

            return null;
        }

        public PassiveSkill GetPassiveSkill(int id)
        {
            if (HasPassiveSkill(id))
            {
                var d = _prepareAddPassiveSkills.GetEx(id);
                if(d == null)
                {
                    d = _passiveSkillMap.GetEx(id);
                }
                return d ;
            }

            return null;
        }

        /// <summary>
        /// If the id is visible, the existing skill is rebuilt in place at the new level. Otherwise
        /// a new skill is queued as a pending add, or nothing is made if there is no data.
        /// CreateSkillEvent is fired in all three cases, so it is raised even when this returns
        /// null.
        /// </summary>
        public Skill CreateSkill(int id, int level = 1)
        {
            var skill = GetSkill(id);
            if(skill != null)
            {
                skill.Rebuild(level);
            }
            else
            {
                var data = SkillDataManager.Instance.GetSkillData(id, level);
                if (data != null)
                {
                    skill = new Skill(data, caster);
                    _prepareAddSkills[id] = skill;
                }
            }

            using (var e = CreateSkillEvent.Create(caster.GetID(), id, level))
            {
                Singleton<Client.StageEventManager>.Instance.FireEvent(e, Client.StageEventManager.Usage.Immediate);
            }
            
            return skill;
        }

        public PassiveSkill CreatePassiveSkill(int id, int level = 1)
        {
            var skill = GetPassiveSkill(id);
            if(skill != null)
            {
                skill.Rebuild(level);
            }
            else
            {
                var data = SkillDataManager.Instance.GetPassiveSkillData(id, level);
                if (data != null)
                {
                    data.ReBuild();     // 在创建时需要将所有数据重置
                    skill = new PassiveSkill(data, caster);
                    _prepareAddPassiveSkills[id] = skill;

                    // The casts to object make this a reference comparison that bypasses any
                    // overloaded ==. The event fires only when this exact caster is the host
                    // leader, and only for a newly created passive skill.
                    if ((object)caster == (object)Singleton<Client.Character.HeroManager>.Instance.GetHostLeader())
                    {
                        Singleton<Client.StageEventManager>.Instance.FireEvent(
                            new HostPlayerAddPassiveSkillEvent(id), Client.StageEventManager.Usage.Immediate
                        );
                    }
                }
            }

            using(var e = CreateSkillEvent.Create(caster.GetID(), id, level))
            {
                Singleton<Client.StageEventManager>.Instance.FireEvent(e, Client.StageEventManager.Usage.Immediate);
            }

            return skill;
        }

        /// <summary>
        /// Interrupt runs at once, but the skill stays in the live map until the next tick.
        /// Example: DestroySkill(5) then CreateSkill(5) in one frame. HasSkill(5) is then false, so
        /// a new skill goes to pending add, and the tick removes the old 5 before storing the new
        /// one.
        /// </summary>
        public bool DestroySkill(int id)
        {
            var skill = GetSkill(id);
            if (skill != null)
            {
                skill.Interrupt();
                _prepareAddSkills.Remove(id);
                // The skill is queued for delete even if it was only a pending add. In that case
                // the tick's Remove on the live map finds nothing.
                _prepareDeleteSkills[id] = skill;
                return true;
            }

            return false;
        }

        public bool DestroyPassiveSkill(int id)
        {
            var skill = GetPassiveSkill(id);
            if (skill != null)
            {
                skill.Stop();
                _prepareAddPassiveSkills.Remove(id);
                _prepareDeletePassiveSkills[id] = skill;
                return true;
            }
            return false;
        }
        public void StopAllSkills()
        {
            // Only the live maps are walked, so skills still pending add are not interrupted.
            var it = _skillMap.GetEnumerator();
            while(it.MoveNext())
            {
                var skill = it.Current;
                skill.Value.Interrupt();
                skill.Value.ResetCoolTime();
            }

            var it2 = _passiveSkillMap.GetEnumerator();
            while(it2.MoveNext())
            {
                it2.Current.Value.Stop();
            }
        }

        public void StopOnlyAllSkills()
        {
            var it = _skillMap.GetEnumerator();
            while (it.MoveNext())
            {
                var skill = it.Current;
                skill.Value.Interrupt();
                skill.Value.ResetCoolTime();
            }

        }

        /// <summary>
        /// Interrupts each listed id found in the live map, resets its cooldown and queues it for
        /// delete. Ids that are only pending add are not touched and stay visible to HasSkill.
        /// Every live entry is checked against the whole array, so the cost is live count times
        /// array length.
        /// </summary>
        public void ClearSkills(int[] skills)
        {
            if(skills == null || skills.Length == 0)
            {
                return;
            }

            var it = _skillMap.GetEnumerator();
            while (it.MoveNext())
            {
                var skill = it.Current;
                for (int i = 0; i < skills.Length; ++i)
                {
                    if (skill.Key == skills[i])
                    {
                        skill.Value.Interrupt();
                        skill.Value.ResetCoolTime();

                        // Dictionary.Add throws on a duplicate key, so an id that is already
                        // pending delete is skipped here.
                        if (_prepareDeleteSkills.ContainsKey(skill.Key))
                        {
                            break;
                        }

                        _prepareDeleteSkills.Add(skill.Key, skill.Value);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Passive counterpart of ClearSkills: each listed live passive skill is stopped and queued
        /// for delete once.
        /// </summary>
        public void ClearPassiveSkills(int[] passiveSkills)
        {
            if(passiveSkills == null || passiveSkills.Length == 0)
            {
                return;
            }

            var it = _passiveSkillMap.GetEnumerator();
            while(it.MoveNext())
            {
                var skill = it.Current;
                for(int i = 0; i < passiveSkills.Length; ++i)
                {
                    if (skill.Key == passiveSkills[i])
                    {
                        skill.Value.Stop();

                        if (_prepareDeletePassiveSkills.ContainsKey(skill.Key))
                        {
                            break;
                        }

                        _prepareDeletePassiveSkills.Add(skill.Key, skill.Value);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Pending adds are dropped outright, since they are not in the live maps yet. The live
        /// entries of both kinds go to the pending-delete maps for the next tick.
        /// </summary>
        public void DestroyAllSkills()
        {
            StopAllSkills();
            _prepareAddSkills.Clear();
            _prepareAddPassiveSkills.Clear();
            _prepareDeleteSkills.AddRangeEx(_skillMap);
			_prepareDeletePassiveSkills.AddRangeEx (_passiveSkillMap);
        }

        /// <summary>
        /// Active-skill-only version of DestroyAllSkills: passive skills and their pending changes
        /// are left as they are.
        /// </summary>
        public void DestroyOnlyAllSkills()
        {
            StopOnlyAllSkills();
            _prepareAddSkills.Clear();
            _prepareDeleteSkills.AddRangeEx(_skillMap);

        }

        public void Tick(float deltaTime)
        {
            _TickSkill(deltaTime);
            _TickPassiveSkill(deltaTime);
        }

        private void _TickSkill(float deltaTime)
        {
            var it = _prepareDeleteSkills.GetEnumerator();
            while (it.MoveNext())
            {
                _skillMap.Remove(it.Current.Key);
            }
            _prepareDeleteSkills.Clear();

            var it2 = _prepareAddSkills.GetEnumerator();
            while (it2.MoveNext())
            {
                var skill = it2.Current.Value;
                // The indexer overwrites, so a pending add replaces any live skill with the same
                // id.
                _skillMap[it2.Current.Key] = skill;
            }
            _prepareAddSkills.Clear();

            var it3 = _skillMap.GetEnumerator();
            while (it3.MoveNext())
            {
                var skill = it3.Current.Value;
                skill.Tick(deltaTime);
            }
        }

        private void _TickPassiveSkill(float deltaTime)
        {
            var it = _prepareDeletePassiveSkills.GetEnumerator();
            while (it.MoveNext())
            {
                _passiveSkillMap.Remove(it.Current.Key);
            }
            _prepareDeletePassiveSkills.Clear();

            var it2 = _prepareAddPassiveSkills.GetEnumerator();
            while (it2.MoveNext())
            {
                var skill = it2.Current.Value;
                _passiveSkillMap[it2.Current.Key] = skill;
            }
            _prepareAddPassiveSkills.Clear();

            // The adds and deletes above have already been applied. Only the halo tick depends on
            // the caster being active.
            if (caster != null && caster.IsActive())
            {
                var it3 = _passiveSkillMap.GetEnumerator();
                while (it3.MoveNext())
                {
                    var skill = it3.Current.Value;
                    skill.TickHalo(deltaTime);
                }
            }
        }

        /// <summary>
        /// Appends without clearing the list. Ids pending delete still appear, and an id that is
        /// both live and pending add (destroyed, then re-created this frame) is added twice.
        /// </summary>
        public void GetAllSkills(List<int> list)
        {
            var it = _skillMap.GetEnumerator();
            while(it.MoveNext())
            {
                list.Add(it.Current.Key);
            }

            it = _prepareAddSkills.GetEnumerator();
            while(it.MoveNext())
            {
                list.Add(it.Current.Key);
            }
        }

        public void GetAllPassiveSkills(List<int> list)
        {
            var it = _passiveSkillMap.GetEnumerator();
            while(it.MoveNext())
            {
                list.Add(it.Current.Key);
            }

            it = _prepareAddPassiveSkills.GetEnumerator();
            while(it.MoveNext())
            {
                list.Add(it.Current.Key);
            }
        }

        /// <summary>
        /// Enumerates the live map only. Pending adds are missing, and pending deletes are still
        /// present until the next tick.
        /// </summary>
        public Dictionary<int, Skill>.Enumerator GetSkillEnumerator()
        {
            return _skillMap.GetEnumerator();
        }

        public Dictionary<int, PassiveSkill>.Enumerator GetPassiveSkillEnumerator()
        {
            return _passiveSkillMap.GetEnumerator();
        }

        /// <summary>
        /// Calling _TickPassiveSkill with zero time applies queued passive adds and deletes now. If
        /// the caster is active, it also calls TickHalo with 0 on each passive skill.
        /// </summary>
        public void UpdateHalos()
        {
            _TickPassiveSkill(0);
        }
    }
}
