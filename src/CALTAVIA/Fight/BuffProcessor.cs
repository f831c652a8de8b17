/*
 * Manages the buffs on one character, grouped by buff type, plus the per-type visual effects that
 * show how many buffs of a type are stacked. A new buff goes through a check against the
 * receiver's status and resistances and is queued in addBuffs. On the next Tick each queued buff
 * is merged into buffMap according to its configured overlie_policy, and then every active buff
 * ticks and expired buffs are stopped. Starting and stopping a buff fires a stage event and
 * refreshes that type's GFX from the buffs left in buffMap, so the map must be updated before
 * StartBuff or StopBuff is called. The query methods scan only buffMap, so queued buffs are not
 * seen until the next Tick.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Client;

namespace CALTAVIA.Fight
{
    public class BuffProcessor
    {
        /// <summary>
        /// Returns the live map itself, so callers that change it bypass the start, stop and GFX
        /// handling in this class.
        /// </summary>
        public Dictionary<int, List<Buff>> Buffs
        {
            get
            {
                return buffMap;
            }

        }

        /// <summary>
        /// Appends to the caller's list without clearing it, first the IDs of active buffs and then
        /// those still queued in addBuffs, so an ID can appear more than once.
        /// </summary>
        public void GetAllBuffs(List<int> list)
        {
            Dictionary<int, List<Buff>>.Enumerator enumOuter = buffMap.GetEnumerator();
            while (enumOuter.MoveNext())
            {
                List<Buff> tempBuffs = enumOuter.Current.Value;

                for (int i = 0; i < tempBuffs.Count; i++)
                {
                    if (tempBuffs[i] != null)
                        list.Add(tempBuffs[i].ID);
                }
            }

            for (int i = 0; i < addBuffs.Count; i++)
            {
                if (addBuffs[i] != null)
                    list.Add(addBuffs[i].ID);
            }
        }

        /// <summary>
        /// Active buffs keyed by their configured type. A key can stay with an empty list after
        /// DisperseBuffs clears it, so code that asks about a type has to check Count as well as
        /// ContainsKey.
        /// </summary>
        private readonly Dictionary<int, List<Buff>> buffMap = new Dictionary<int, List<Buff>>();
        /// <summary>
        /// Scratch list reused by _TickBuff, StopAllBuffs and the Disperse methods; each one clears
        /// it before and after use, so none of them may call another while the list is filled.
        /// </summary>
        private readonly List<Buff> removedBuffs = new List<Buff>();
        /// <summary>
        /// Scratch list for one type's expired buffs inside _TickBuff, emptied for each list before
        /// it is gathered into removedBuffs.
        /// </summary>
        private readonly List<Buff> tempRemovedBuffs = new List<Buff>();
        /// <summary>
        /// Damage reports collected between ticks; each active buff sees the full set in the next
        /// _TickBuff, after which the list is emptied.
        /// </summary>
        private readonly List<DamageInfo> damageEvents = new List<DamageInfo>();
        /// <summary>
        /// Buffs accepted by AddBuff but not yet merged into buffMap; they are only merged by
        /// _TickBuff.
        /// </summary>
        private readonly List<Buff> addBuffs = new List<Buff>();

        /// <summary>
        /// At most one playing GFX per buff type; UpdateGfx destroys the old one before it decides
        /// whether to play a new one.
        /// </summary>
        private readonly Dictionary<int, Unique.IGFX> gfxMap = new Dictionary<int, Unique.IGFX>();

        private readonly Client.Character.Character receiver = null;

        public BuffProcessor(Client.Character.Character receiver)
        {
            this.receiver = receiver;
        }

        /// <summary>
        /// Destroy, Clear and Reset all do the same thing: every active and queued buff is dropped
        /// through StopAllBuffs.
        /// </summary>
        public void Destroy()
        {
            Clear();
        }

        public void Clear()
        {
            StopAllBuffs();
        }

        public void Reset()
        {
            StopAllBuffs();
        }

        /// <summary>
        /// Damage is not applied here; it is held until the next Tick passes the list to each
        /// active buff's TriggerDamage.
        /// </summary>
        public void ReceiveDamageInfo(DamageInfo info)
        {
            damageEvents.Add(info);
        }

        public void Tick(float deltaTime)
        {
            _TickBuff(deltaTime);
        }

        /// <summary>
        /// Runs in three passes: merge queued buffs, tick every active buff, then remove and stop
        /// the ones no longer effecting. Merging first lets a buff added since the last frame tick
        /// in the same frame.
        /// </summary>
        void _TickBuff(float deltaTime)
        {
            // OverlieBuff may remove or replace lists in buffMap, so it runs here before any
            // enumerator over the map is open.
            for (int i = 0; i < addBuffs.Count; i++)
            {
                OverlieBuff(addBuffs[i]);
            }
            addBuffs.Clear();

            Dictionary<int, List<Buff>>.Enumerator enumOuter = buffMap.GetEnumerator();
            while (enumOuter.MoveNext())
            {
                List<Buff> tempBuffs = enumOuter.Current.Value;
                for (int i = 0; i < tempBuffs.Count; i++)
                {
                    // Every buff is handed the same damageEvents list; it is emptied only at the
                    // end of this method.
                    tempBuffs[i].TriggerDamage(damageEvents);
                    tempBuffs[i].Tick(deltaTime);
                }
            }

            removedBuffs.Clear();

            // Expired buffs are gathered first and removed afterwards, because removing by index
            // while looping over the same list would skip the element after each one removed.
            Dictionary<int, List<Buff>>.Enumerator enumOuter2 = buffMap.GetEnumerator();
            while (enumOuter2.MoveNext())
            {
                List<Buff> tempBuffs = enumOuter2.Current.Value;

                tempRemovedBuffs.Clear();
                for (int i = 0; i < tempBuffs.Count; i++)
                {
                    if (!tempBuffs[i].IsEffecting)
                    {
                        tempRemovedBuffs.Add(tempBuffs[i]);
                    }
                }
                for (int i = 0; i < tempRemovedBuffs.Count; i++)
                {
                    tempBuffs.Remove(tempRemovedBuffs[i]);
                }
                // All lists are pruned before any StopBuff runs, so when UpdateGfx counts the
                // remaining buffs of a type it sees the final count.
                removedBuffs.AddRange(tempRemovedBuffs);
            }

            for (int i = 0; i < removedBuffs.Count; i++)
            {
                // timeout is true here, which marks these stops in the RemoveBuffEvent and in
                // Buff.Stop as expiry rather than a dispel or replacement.
                StopBuff(removedBuffs[i], true);
            }

            removedBuffs.Clear();
            damageEvents.Clear();
        }

        /// <summary>
        /// Accepts only a buff with data, a policy above zero, and a receiver that does not resist
        /// it. A debuff is refused under RESIST_DEBUFF, any buff whose BuffType the receiver
        /// resists is refused, and while FAKE_DEATH is set every buff is refused.
        /// </summary>
        bool CanAddBuff(Buff buff)
        {

            if (buff == null) return false;



            BuffData buffData = buff.BuffData;

            if (buffData == null) return false;

            if (buffData.conf.overlie_policy <= 0)
            {
                return false;
            }

            if (buffData.IsDeBuff)
            {
                if (receiver.GetStatus(StatusType.RESIST_DEBUFF))
                {
                    return false;
                }
            }

            if (receiver.GetBuffTypeResistance(buff.BuffType))
            {
                return false;
            }

            if (receiver.GetStatus(StatusType.FAKE_DEATH))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds a buff from the config for id with no skill, the config's TotalTime and a base
        /// damage computed from the caster, then queues it. Returns false without doing anything if
        /// the receiver or caster is null or no config is found.
        /// </summary>
        public bool AddBuff(ISkillCaster caster, int id)
        {


            if (receiver != null && caster != null)
            {
                ConfBuff buffConfig = Config.Get<ConfBuff>(id, true);

                if (buffConfig != null)
                {
                    double buffBaseDamage = SkillFormula.CalcBuffBaseDamage(buffConfig, caster);
                    Buff buff = new Buff(new BuffData(buffConfig), (ISkill)null, caster, receiver, buffConfig.TotalTime, buffBaseDamage);
                    if (AddBuff(buff))
                    {
                        // The stage event fires only when the buff has been accepted into the
                        // queue, not when it actually starts on the next Tick.
                        using (AddStageBuffEvent addStageBuffEvent = AddStageBuffEvent.Create(id, caster.GetID(), receiver.GetID()))
                        {
                            Singleton<Client.StageEventManager>.Instance.FireEvent(addStageBuffEvent, Client.StageEventManager.Usage.Immediate);
                        }
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// On success the buff is only queued; OverlieBuff decides on the next Tick whether it is
        /// kept, stacked or dropped, so a true result does not mean the buff will take effect.
        /// </summary>
        public bool AddBuff(Buff buff)
        {

            if (buff != null)
            {
                if (CanAddBuff(buff))
                {
                    addBuffs.Add(buff);
                    // The fake-death status is set at once, before the buff is merged, so from
                    // this point CanAddBuff refuses every other buff until that status is cleared.
                    OnAddBuff(buff);
                    return true;
                }
            }

            return false;
        }

        void OnAddBuff(Buff buff)
        {
            if (buff != null)
            {
                if (buff.IsFakeDeath())
                {
                    receiver.SetStatus(StatusType.FAKE_DEATH, true);
                }
            }
        }

        /// <summary>
        /// Merges one queued buff into buffMap. First, any whole type lists named by replace_type1
        /// and replace_type2 are removed and their buffs stopped. Then the buff either opens its
        /// own type or, if buffs of that type already exist, is handled by overlie_policy. Lists
        /// are taken out of buffMap before their buffs are stopped so that UpdateGfx finds no buffs
        /// of that type and leaves no GFX.
        /// </summary>
        void OverlieBuff(Buff buff)
        {

            if (buff.BuffData.conf.replace_type1 > 0)
            {
                if (buffMap.ContainsKey(buff.BuffData.conf.replace_type1))
                {
                    List<Buff> oldBuffs = buffMap[buff.BuffData.conf.replace_type1];
                    buffMap.Remove(buff.BuffData.conf.replace_type1);
                    for (int i = 0; i < oldBuffs.Count; i++)
                    {
                        StopBuff(oldBuffs[i]);
                    }
                    oldBuffs.Clear();
                }
            }

            if (buff.BuffData.conf.replace_type2 > 0)
            {
                if (buffMap.ContainsKey(buff.BuffData.conf.replace_type2))
                {
                    List<Buff> oldBuffs = buffMap[buff.BuffData.conf.replace_type2];
                    buffMap.Remove(buff.BuffData.conf.replace_type2);
                    for (int i = 0; i < oldBuffs.Count; i++)
                    {
                        StopBuff(oldBuffs[i]);
                    }
                    oldBuffs.Clear();
                }
            }

            // If a replace type equals the buff's own type, that list has just been removed, so
            // the buff starts here as the first of its type.
            if (!buffMap.ContainsKey(buff.BuffData.conf.type))
            {
                buffMap[buff.BuffData.conf.type] = new List<Buff>() { buff };
                StartBuff(buff, false);
            }
            else
            {
                List<Buff> oldBuffs = buffMap[buff.BuffData.conf.type];
                // An empty list left behind by DisperseBuffs is reused, and the buff starts with
                // overlap false as if the type were new.
                if (oldBuffs.Count == 0)
                {
                    oldBuffs.Add(buff);
                    StartBuff(buff, false);
                }
                else
                {

                    switch (buff.BuffData.conf.overlie_policy)
                    {
                        // Policy 1: the new buff is not stored; each existing buff absorbs its
                        // base damage and has its time extended with the two policy parameters.
                        case 1:
                            for (int i = 0; i < oldBuffs.Count; i++)
                            {
                                oldBuffs[i].ExtendDamage(buff.BaseDamage);
                                oldBuffs[i].ExtendTime(buff.BuffData.conf.overlie_param1, buff.BuffData.conf.overlie_param2);
                            }
                            break;
                        // Policy 2: the new buff is not stored; each existing buff keeps the
                        // longer of its remaining time and the new total. For example, 3 remaining
                        // against a total of 5 becomes 5, while 7 remaining stays 7.
                        case 2:
                            for (int i = 0; i < oldBuffs.Count; i++)
                            {
                                oldBuffs[i].ChangeTime(Math.Max(oldBuffs[i].RemainTime, buff.TotalTime));
                            }
                            break;
                        // Policy 3: if any existing buff has a lower Level, all of them are
                        // replaced by the new buff. Buffs checked before that one have already had
                        // ExtendTime(1, -1) applied. If no buff has a lower Level, every existing
                        // buff gets that call and the new buff is dropped.
                        case 3:
                            bool isEffectNewBuff = false;
                            for (int i = 0; i < oldBuffs.Count; i++)
                            {
                                if (oldBuffs[i].BuffData.Level < buff.BuffData.Level)
                                {
                                    isEffectNewBuff = true;
                                    break;
                                }
                                else
                                {
                                    oldBuffs[i].ExtendTime(1.0f, -1.0f);
                                }
                            }
                            if (isEffectNewBuff)
                            {
                                // The same list object is emptied and reinserted under the type,
                                // with the key removed while the old buffs stop, so their GFX is
                                // cleared before StartBuff plays it for a count of one.
                                buffMap.Remove(buff.BuffData.conf.type);
                                for (int i = 0; i < oldBuffs.Count; i++)
                                {
                                    StopBuff(oldBuffs[i]);
                                }
                                oldBuffs.Clear();
                                oldBuffs.Add(buff);
                                buffMap[buff.BuffData.conf.type] = oldBuffs;
                                StartBuff(buff, true);
                            }
                            break;
                        // Policy 4: existing buffs always get ExtendTime(TotalTime, TotalTime),
                        // and the new buff joins only while the stack is below overlie_param1.
                        // With a limit of 3 and two buffs present the new one becomes the third;
                        // with three present it is only used to extend them.
                        case 4:
                            if (oldBuffs.Count < buff.BuffData.conf.overlie_param1)
                            {
                                for (int i = 0; i < oldBuffs.Count; i++)
                                {
                                    oldBuffs[i].ExtendTime(buff.TotalTime, buff.TotalTime);
                                }
                                oldBuffs.Add(buff);
                                StartBuff(buff, true);
                            }
                            else
                            {
                                for (int i = 0; i < oldBuffs.Count; i++)
                                {
                                    oldBuffs[i].ExtendTime(buff.TotalTime, buff.TotalTime);
                                }
                            }
                            break;
                        // Policy 5: the new buff joins while the stack is below overlie_param1,
                        // otherwise it is dropped, and existing buffs are left untouched.
                        case 5:
                            if (oldBuffs.Count < buff.BuffData.conf.overlie_param1)
                            {
                                oldBuffs.Add(buff);
                                StartBuff(buff, true);
                            }
                            break;
                        // Policy 6: the new buff is dropped and existing buffs are left as they
                        // are.
                        case 6:
                            break;
                        // Policy 7: the existing buffs of this type are always stopped and
                        // replaced by the new one.
                        case 7:
                            buffMap.Remove(buff.BuffData.conf.type);
                            for (int i = 0; i < oldBuffs.Count; i++)
                            {
                                StopBuff(oldBuffs[i]);
                            }
                            oldBuffs.Clear();
                            oldBuffs.Add(buff);
                            buffMap[buff.BuffData.conf.type] = oldBuffs;
                            StartBuff(buff, true);
                            break;
                        // Policy 8: the same as policy 3 but compares BaseDamage, and an equal
                        // value is enough to replace. Existing damage 50 against new 50 replaces;
                        // 60 against 50 only gets ExtendTime(1, -1) on the existing buffs.
                        case 8:
                            bool isEffectNewBuff2 = false;
                            for (int i = 0; i < oldBuffs.Count; i++)
                            {
                                if (oldBuffs[i].BaseDamage <= buff.BaseDamage)
                                {
                                    isEffectNewBuff2 = true;
                                    break;
                                }
                                else
                                {
                                    oldBuffs[i].ExtendTime(1.0f, -1.0f);
                                }
                            }
                            if (isEffectNewBuff2)
                            {
                                buffMap.Remove(buff.BuffData.conf.type);
                                for (int i = 0; i < oldBuffs.Count; i++)
                                {
                                    StopBuff(oldBuffs[i]);
                                }
                                oldBuffs.Clear();
                                oldBuffs.Add(buff);
                                buffMap[buff.BuffData.conf.type] = oldBuffs;
                                StartBuff(buff, true);
                            }
                            break;
                    }
                }
            }

            // The passive AddBuff event fires for every merged buff, including one that a policy
            // dropped. A policy value above 8 matches no case, so such a buff is also dropped but
            // still reaches this line.
            receiver.PutPassiveSkillEvent(PassiveSkillEventType.AddBuff, SkillEventParam.Create(buff.CasterID));
        }

        /// <summary>
        /// overlap is false when the buff is the first of its type and true when it joins or
        /// replaces a stack. The event fires before Buff.Start, and the GFX refresh comes after it,
        /// counting the buff already placed in buffMap.
        /// </summary>
        void StartBuff(Buff buff, bool overlap)
        {
            if (buff != null)
            {
                using (BuffEvent buffEvent = BuffEvent.Create(buff, overlap))
                {
                    Singleton<StageEventManager>.Instance.FireEvent(buffEvent, StageEventManager.Usage.Immediate);
                }
                buff.Start();
                UpdateGfx(buff);
            }
        }

        /// <summary>
        /// Fake death is cleared first, then the remove event fires, then the buff stops and the
        /// type's GFX is rebuilt from whatever buffs of that type remain in buffMap.
        /// </summary>
        void StopBuff(Buff buff, bool timeout = false)
        {
            if (buff != null)
            {
                OnStopBuff(buff);

                using (RemoveBuffEvent removeBuffEvent = RemoveBuffEvent.Create(buff, timeout))
                {
                    Singleton<StageEventManager>.Instance.FireEvent(removeBuffEvent, StageEventManager.Usage.Immediate);
                }
                buff.Stop(timeout);
                UpdateGfx(buff);
            }
        }

        /// <summary>
        /// Picks one GFX per type from the buff type config's overlies. The first entry in array
        /// order whose count is at least the number of current buffs is used; if none is large
        /// enough, the entry returned by LastOrDefaultEx is used. For example, with counts 1, 3 and
        /// 5, two buffs use the count-3 entry and six buffs use the fallback.
        /// </summary>
        void UpdateGfx(Buff buff)
        {
            if (gfxMap.ContainsKey(buff.BuffData.conf.type) && gfxMap[buff.BuffData.conf.type] != null)
            {
                gfxMap[buff.BuffData.conf.type].Stop();
                gfxMap[buff.BuffData.conf.type].Destroy();
                gfxMap[buff.BuffData.conf.type] = null;
            }

            ConfBuffType confBuffType = Config.Get<ConfBuffType>(buff.BuffData.conf.type);

            if (confBuffType != null
                && confBuffType.overlies != null
                && confBuffType.overlies.Length > 0
                && buffMap.ContainsKey(buff.BuffData.conf.type))
            {
                List<Buff> curBuffs = buffMap[buff.BuffData.conf.type];

                // When no buffs of the type remain, the old GFX has already been destroyed and
                // none is played, so the map holds null for that type.
                if (curBuffs.Count == 0)
                {
                    return;
                }

                foreach (Overlie overlie in confBuffType.overlies)
                {
                    if (curBuffs.Count <= overlie.count)
                    {
                        // Plays with an infinite duration, so it lasts until the next UpdateGfx
                        // for this type stops and destroys it.
                        var gfx1 = receiver.PlayGFX(overlie.GetGfxPath(receiver.BodyShape), float.PositiveInfinity, 0.0f, overlie.gfx_attach_bone);
                        gfxMap[buff.BuffData.conf.type] = gfx1;
                        return;
                    }
                }

                var gfx = receiver.PlayGFX(confBuffType.overlies.LastOrDefaultEx().GetGfxPath(receiver.BodyShape), float.PositiveInfinity, 0.0f, confBuffType.overlies.LastOrDefaultEx().gfx_attach_bone);
                gfxMap[buff.BuffData.conf.type] = gfx;
            }
        }

        void OnStopBuff(Buff buff)
        {
            if (buff != null)
            {
                if (buff.IsFakeDeath())
                {
                    receiver.SetStatus(StatusType.FAKE_DEATH, false);
                }
            }
        }

        /// <summary>
        /// Active buffs are copied out and the map is cleared before any StopBuff runs, so each
        /// UpdateGfx finds no buffs and only destroys the type's GFX. Queued buffs were never
        /// started, so they get only OnStopBuff to undo a fake-death status and receive no remove
        /// event.
        /// </summary>
        public void StopAllBuffs()
        {
            removedBuffs.Clear();
            Dictionary<int, List<Buff>>.Enumerator enumOuter = buffMap.GetEnumerator();
            while (enumOuter.MoveNext())
            {
                removedBuffs.AddRange(enumOuter.Current.Value);
            }

            buffMap.Clear();
            damageEvents.Clear();

            for (int i = 0; i < addBuffs.Count; i++)
            {
                OnStopBuff(addBuffs[i]);
            }
            addBuffs.Clear();

            for (int i = 0; i < removedBuffs.Count; i++)
            {
                StopBuff(removedBuffs[i]);
            }
            removedBuffs.Clear();
        }

        /// <summary>
        /// Stops every active buff with this ID in any type. Emptied lists stay in buffMap. Queued
        /// buffs are not touched.
        /// </summary>
        public void DisperseBuff(int BuffID)
        {

            Dictionary<int, List<Buff>>.Enumerator enumOuter = buffMap.GetEnumerator();
            while (enumOuter.MoveNext())
            {
                List<Buff> curBuffs = enumOuter.Current.Value;

                removedBuffs.Clear();
                for (int i = 0; i < curBuffs.Count; i++)
                {
                    if (curBuffs[i].ID == BuffID)
                    {
                        removedBuffs.Add(curBuffs[i]);
                    }
                }
                for (int i = 0; i < removedBuffs.Count; i++)
                {
                    curBuffs.Remove(removedBuffs[i]);
                    StopBuff(removedBuffs[i]);
                }
                removedBuffs.Clear();
            }
        }

        /// <summary>
        /// A type listed in BuffTypes loses its whole list; in other types only buffs whose ID is
        /// in BuffIDs are removed. Either list may be null, which simply matches nothing. Each type
        /// keeps its key with the remaining, possibly empty, list.
        /// </summary>
        public void DisperseBuffs(List<int> BuffIDs, List<int> BuffTypes)
        {

            Dictionary<int, List<Buff>>.Enumerator enumOuter = buffMap.GetEnumerator();
            while (enumOuter.MoveNext())
            {
                removedBuffs.Clear();
                List<Buff> curBuffs = enumOuter.Current.Value;
                if (BuffTypes != null && BuffTypes.Contains(enumOuter.Current.Key))
                {
                    removedBuffs.AddRange(curBuffs);
                    curBuffs.Clear();
                    for (int i = 0; i < removedBuffs.Count; i++)
                    {
                        StopBuff(removedBuffs[i]);
                    }
                }
                else
                {
                    for (int i = 0; i < curBuffs.Count; i++)
                    {
                        if (BuffIDs != null && BuffIDs.Contains(curBuffs[i].ID))
                        {
                            removedBuffs.Add(curBuffs[i]);
                        }
                    }
                    for (int i = 0; i < removedBuffs.Count; i++)
                    {
                        curBuffs.Remove(removedBuffs[i]);
                        StopBuff(removedBuffs[i]);
                    }
                }

                removedBuffs.Clear();
            }
        }

        /// <summary>
        /// Removes every active buff whose Category shares at least one flag with buffCategories;
        /// NONE returns at once without scanning.
        /// </summary>
        public void DisperseBuffs(BuffCategory buffCategories)
        {

            if (buffCategories == BuffCategory.NONE) return;

            Dictionary<int, List<Buff>>.Enumerator enumOuter = buffMap.GetEnumerator();
            while (enumOuter.MoveNext())
            {
                List<Buff> curBuffs = enumOuter.Current.Value;

                removedBuffs.Clear();
                for (int i = 0; i < curBuffs.Count; i++)
                {
                    if ((curBuffs[i].BuffData.Category & buffCategories) != 0)
                    {
                        removedBuffs.Add(curBuffs[i]);
                    }
                }
                for (int i = 0; i < removedBuffs.Count; i++)
                {
                    curBuffs.Remove(removedBuffs[i]);
                    StopBuff(removedBuffs[i]);
                }
                removedBuffs.Clear();
            }
        }

        /// <summary>
        /// With key ID, counts active buffs with that ID inside the type given by its config. A
        /// count of zero always returns false, and a count of 0 or less only asks whether any
        /// exist. Otherwise compare below, at or above zero tests fewer than, exactly, or more than
        /// count; for example num 1, count 2, compare -1 gives true. With key TYPE, id is the buff
        /// type and the answer is whether that type has any buffs.
        /// </summary>
        public bool HasBuff(BuffEffectDataKey Key, int id, int count = 0, int compare = 0)
        {
            int num = 0;

            switch (Key)
            {
                case BuffEffectDataKey.ID:
                    ConfBuff confBuff = Config.Get<ConfBuff>(id);
                    if (confBuff != null)
                    {
                        if (buffMap.ContainsKey(confBuff.type))
                        {
                            for (int i = 0; i < buffMap[confBuff.type].Count; i++)
                            {
                                if (buffMap[confBuff.type][i].ID == id)
                                {
                                    num++;
                                }
                            }
                            if (num > 0)
                            {
                                if (count <= 0)
                                {
                                    return true;
                                }

                                if (compare < 0)
                                {
                                    return num < count;
                                }
                                else if (compare == 0)
                                {
                                    return num == count;
                                }
                                else if (compare > 0)
                                {
                                    return num > count;
                                }
                            }
                        }
                    }
                    break;
                case BuffEffectDataKey.TYPE:
                    if (buffMap.ContainsKey(id))
                    {
                        if (buffMap[id].Count > 0)
                        {
                            return true;
                        }
                    }
                    break;
            }

            return false;
        }

        /// <summary>
        /// Returns false whenever the receiver's data says it cannot be taunted, whatever buffs are
        /// active.
        /// </summary>
        public bool IsTaunt()
        {
            if (receiver.GetCharacterData().CanBeTaunt)
            {
                Dictionary<int, List<Buff>>.Enumerator enumOuter = buffMap.GetEnumerator();
                while (enumOuter.MoveNext())
                {
                    List<Buff> tempBuffs = enumOuter.Current.Value;
                    for (int i = 0; i < tempBuffs.Count; i++)
                    {
                        if (tempBuffs[i].IsTaunt)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Gives the caster of the first taunting buff in dictionary order, or 0 when there is none
        /// or the receiver cannot be taunted.
        /// </summary>
        public int GetTauntCasterID()
        {
            if (receiver.GetCharacterData().CanBeTaunt)
            {
                Dictionary<int, List<Buff>>.Enumerator enumOuter = buffMap.GetEnumerator();
                while (enumOuter.MoveNext())
                {
                    List<Buff> tempBuffs = enumOuter.Current.Value;
                    for (int i = 0; i < tempBuffs.Count; i++)
                    {
                        if (tempBuffs[i].IsTaunt)
                        {
                            return tempBuffs[i].CasterID;
                        }
                    }
                }
            }
            return 0;
        }

        public bool IsSuckDamage()
        {
            Dictionary<int, List<Buff>>.Enumerator enumOuter = buffMap.GetEnumerator();
            while (enumOuter.MoveNext())
            {
                List<Buff> tempBuffs = enumOuter.Current.Value;
                for (int i = 0; i < tempBuffs.Count; i++)
                {
                    if (tempBuffs[i].IsSuckDamage())
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public bool CanSuckDamage()
        {
            Dictionary<int, List<Buff>>.Enumerator enumOuter = buffMap.GetEnumerator();
            while (enumOuter.MoveNext())
            {
                List<Buff> tempBuffs = enumOuter.Current.Value;
                for (int i = 0; i < tempBuffs.Count; i++)
                {
                    if (tempBuffs[i].CanSuckDamage())
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Offers the remaining damage to each buff that can absorb it, in dictionary order, and
        /// returns the amount absorbed. For example, 100 damage with one buff absorbing 30 and the
        /// next absorbing 70 returns 100, and absorbing more than remains is capped at the full
        /// damage. With no absorbing buff the result is 0.
        /// </summary>
        public long SuckDamage(long damage)
        {
            if (damage <= 0)
                return 0;

            long remain = damage;
            Dictionary<int, List<Buff>>.Enumerator enumOuter = buffMap.GetEnumerator();
            while (enumOuter.MoveNext())
            {
                List<Buff> tempBuffs = enumOuter.Current.Value;
                for (int i = 0; i < tempBuffs.Count; i++)
                {
                    if (tempBuffs[i].CanSuckDamage())
                    {
                        remain -= tempBuffs[i].SuckDamage(remain);
                        if (remain <= 0)
                            return damage;
                    }
                }
            }
            return damage - remain;
        }

        /// <summary>
        /// Sums the values over every buff whose IsSuckDamage is true, not only the first one.
        /// </summary>
        public long GetSuckDamage()
        {
            long damage = 0;
            Dictionary<int, List<Buff>>.Enumerator enumOuter = buffMap.GetEnumerator();
            while (enumOuter.MoveNext())
            {
                List<Buff> tempBuffs = enumOuter.Current.Value;
                for (int i = 0; i < tempBuffs.Count; i++)
                {
                    if (tempBuffs[i].IsSuckDamage())
                    {
                        damage += tempBuffs[i].GetSuckDamage();
                    }
                }
            }

            return damage;
        }

        public int GetMaxSuckDamage()
        {
            int damage = 0;
            Dictionary<int, List<Buff>>.Enumerator enumOuter = buffMap.GetEnumerator();
            while (enumOuter.MoveNext())
            {
                List<Buff> tempBuffs = enumOuter.Current.Value;
                for (int i = 0; i < tempBuffs.Count; i++)
                {
                    if (tempBuffs[i].IsSuckDamage())
                    {
                        damage += tempBuffs[i].GetMaxSuckDamage();
                    }
                }
            }

            return damage;
        }

        public bool HasBuffStatus()
        {
            Dictionary<int, List<Buff>>.Enumerator enumOuter = buffMap.GetEnumerator();
            while (enumOuter.MoveNext())
            {
                List<Buff> tempBuffs = enumOuter.Current.Value;
                for (int i = 0; i < tempBuffs.Count; i++)
                {
                    if (tempBuffs[i].HasBuffStatus())
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Unlike the buff-status getters below, this checks IsShowBuffStatus instead of
        /// HasBuffStatus.
        /// </summary>
        public bool IsShowBuffStatus()
        {
            Dictionary<int, List<Buff>>.Enumerator enumOuter = buffMap.GetEnumerator();
            while (enumOuter.MoveNext())
            {
                List<Buff> tempBuffs = enumOuter.Current.Value;
                for (int i = 0; i < tempBuffs.Count; i++)
                {
                    if (tempBuffs[i].IsShowBuffStatus())
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// This and the following getters read from the first buff in dictionary order whose
        /// HasBuffStatus is true, so together they describe the same buff as long as buffMap does
        /// not change between calls. Each returns 0 or an empty string when no such buff exists.
        /// </summary>
        public float GetBuffStatusValue()
        {
            Dictionary<int, List<Buff>>.Enumerator enumOuter = buffMap.GetEnumerator();
            while (enumOuter.MoveNext())
            {
                List<Buff> tempBuffs = enumOuter.Current.Value;
                for (int i = 0; i < tempBuffs.Count; i++)
                {
                    if (tempBuffs[i].HasBuffStatus())
                    {
                        return tempBuffs[i].GetBuffStatusValue();
                    }
                }
            }
            return 0;
        }

        public string GetBuffStatusBuffName()
        {
            Dictionary<int, List<Buff>>.Enumerator enumOuter = buffMap.GetEnumerator();
            while (enumOuter.MoveNext())
            {
                List<Buff> tempBuffs = enumOuter.Current.Value;
                for (int i = 0; i < tempBuffs.Count; i++)
                {
                    if (tempBuffs[i].HasBuffStatus())
                    {
                        return tempBuffs[i].Name;
                    }
                }
            }
            return "";
        }

        public string GetBuffStatusBuffIcon()
        {
            Dictionary<int, List<Buff>>.Enumerator enumOuter = buffMap.GetEnumerator();
            while (enumOuter.MoveNext())
            {
                List<Buff> tempBuffs = enumOuter.Current.Value;
                for (int i = 0; i < tempBuffs.Count; i++)
                {
                    if (tempBuffs[i].HasBuffStatus())
                    {
                        return tempBuffs[i].BuffData.conf.icon_path;
                    }
                }
            }
            return "";
        }

        public float GetBuffStatusMaxValue()
        {
            Dictionary<int, List<Buff>>.Enumerator enumOuter = buffMap.GetEnumerator();
            while (enumOuter.MoveNext())
            {
                List<Buff> tempBuffs = enumOuter.Current.Value;
                for (int i = 0; i < tempBuffs.Count; i++)
                {
                    if (tempBuffs[i].HasBuffStatus())
                    {
                        return tempBuffs[i].GetBuffStatusMaxValue();
                    }
                }
            }
            return 0;
        }

        public float GetBuffStatusType()
        {
            Dictionary<int, List<Buff>>.Enumerator enumOuter = buffMap.GetEnumerator();
            while (enumOuter.MoveNext())
            {
                List<Buff> tempBuffs = enumOuter.Current.Value;
                for (int i = 0; i < tempBuffs.Count; i++)
                {
                    if (tempBuffs[i].HasBuffStatus())
                    {
                        return tempBuffs[i].GetBuffStatusType();
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Unlike the getters, this adds the value to every buff that has a buff status, not only
        /// the first one.
        /// </summary>
        public void AddBuffStatusValue(float value)
        {
            Dictionary<int, List<Buff>>.Enumerator enumOuter = buffMap.GetEnumerator();
            while (enumOuter.MoveNext())
            {
                List<Buff> tempBuffs = enumOuter.Current.Value;
                for (int i = 0; i < tempBuffs.Count; i++)
                {
                    if (tempBuffs[i].HasBuffStatus())
                    {
                        tempBuffs[i].AddBuffStatusValue(value);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the smallest MaxDamageRelative among active buffs, starting from 1, so values
        /// above 1 never count. Buffs with 0.8 and 0.5 give 0.5, and no buffs give 1.
        /// </summary>
        public float GetMaxDamageRelative()
        {
            float max = 1;
            Dictionary<int, List<Buff>>.Enumerator enumOuter = buffMap.GetEnumerator();
            while (enumOuter.MoveNext())
            {
                List<Buff> tempBuffs = enumOuter.Current.Value;
                for (int i = 0; i < tempBuffs.Count; i++)
                {
                    if (tempBuffs[i].MaxDamageRelative() < max)
                        max = tempBuffs[i].MaxDamageRelative();
                }
            }
            return max;
        }

        /// <summary>
        /// Returns the caster of the first damage-transferring buff whose caster still exists, is
        /// active, is not near death and has HP left; buffs whose caster fails these checks are
        /// skipped and the scan goes on.
        /// </summary>
        public Client.Character.Character GetTransferDamageTarget()
        {
            Dictionary<int, List<Buff>>.Enumerator enumOuter = buffMap.GetEnumerator();
            while (enumOuter.MoveNext())
            {
                List<Buff> tempBuffs = enumOuter.Current.Value;
                for (int i = 0; i < tempBuffs.Count; i++)
                {
                    if (tempBuffs[i].TransferDamage())
                    {
                        Client.Character.Character character = Client.Character.Character.GetCharacter(tempBuffs[i].CasterID);
                        if (character != null
                            && character.IsActive()
                            && !character.NearDeath
                            && !character.HPIsZero())
                            return character;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns null at once when the receiver's own value for this status type is zero.
        /// Otherwise it returns the first buff whose config lists this status type with a non-zero
        /// value.
        /// </summary>
        public Buff GetRelatedBuff(StatusValueType statusValueType)
        {
            if (Unique.ExtendedFloat.IsZero(receiver.GetStatusValue(statusValueType)))
                return null;

            Dictionary<int, List<Buff>>.Enumerator enumOuter = buffMap.GetEnumerator();
            while (enumOuter.MoveNext())
            {
                List<Buff> tempBuffs = enumOuter.Current.Value;
                for (int i = 0; i < tempBuffs.Count; i++)
                {
                    BuffData buffData = tempBuffs[i].BuffData;
                    if (buffData.conf.status_values != null && buffData.conf.status_values.Length > 0)
                    {
                        for (int j = 0; j < buffData.conf.status_values.Length; j++)
                        {
                            if (buffData.conf.status_values[j].type == statusValueType && !Unique.ExtendedFloat.IsZero(buffData.conf.status_values[j].value))
                            {
                                return tempBuffs[i];
                            }
                        }
                    }
                }
            }

            return null;
        }

        public void TriggerHolyDamage()
        {
            Buff buff = GetRelatedBuff(StatusValueType.HOLY_DAMAGE_PROBABILITY);
            if (buff != null)
            {
                buff.OnTrigger();
            }
        }

        /// <summary>
        /// Uses the first buff from the given caster whose config has a non-zero damage factor and
        /// returns 1 plus that factor, floored at 0. A factor of 0.3 gives 1.3 and -1.5 gives 0.
        /// With no such buff the rate is 1.
        /// </summary>
        public float ExtraDamageRate(int markerId)
        {
            Dictionary<int, List<Buff>>.Enumerator enumOuter = buffMap.GetEnumerator();
            while (enumOuter.MoveNext())
            {
                List<Buff> tempBuffs = enumOuter.Current.Value;
                for (int i = 0; i < tempBuffs.Count; i++)
                {
                    if (tempBuffs[i] != null && tempBuffs[i].CasterID == markerId)
                    {
                        BuffData buffData = tempBuffs[i].BuffData;
                        if (buffData != null
                            && buffData.conf != null
                            && !Unique.ExtendedFloat.IsZero(buffData.conf.buff_receiver_hurt_by_buff_caster_damage_factor))
                        {
                            return Math.Max(0.0f, 1.0f + buffData.conf.buff_receiver_hurt_by_buff_caster_damage_factor);
                        }
                    }
                }
            }

            return 1.0f;
        }
    }
}
