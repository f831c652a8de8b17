/*
 * Builds the combat-side data for one skill by walking the effect trees its editor data points to
 * and flattening every damage, buff, attribute-change and HP-change effect into one list. The
 * public entry stores the two data managers in static fields, picks the active or passive overload
 * depending on which kind of editor data exists for the ID, and clears the fields before
 * returning. The private methods read those fields, so they only work during that call. Each leaf
 * effect enters the list once; meeting it again raises its execution count instead of adding a
 * second entry.
 */
using FFFightServer;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

namespace CALTAVIA.Fight
{
    public static class SkillDataExporter
    {
        /// <summary>
        /// Both fields are only non-null while GetFightData(int) runs; AddEffectFightDatas
        /// dereferences effectDataManager without a check.
        /// </summary>
        private static SkillEditorDataManager skillDataManager;
        private static EffectDataManager effectDataManager;
        
        /// <summary>
        /// Returns null when either manager singleton is missing or when the ID has neither active
        /// nor passive editor data. Active data is checked first, so an ID that has both kinds is
        /// exported as an active skill.
        /// </summary>
        public static SkillFightData GetFightData(int skillId)
        {
            skillDataManager = SkillEditorDataManager.Instance;
            effectDataManager = EffectDataManager.Instance;
            if (skillDataManager == null || effectDataManager == null)
            {
                return null;
            }
            SkillFightData dataExp = null;
            if (skillDataManager.HasSkillEditorData(skillId))
            {
                SkillEditorData editorData = skillDataManager.GetSkillEditorData(skillId);
                
                var confSkill = Config.Get<ConfSkill>(skillId, true);
                dataExp = GetFightData(editorData, confSkill);
            }
            else if (skillDataManager.HasPassiveSkillEditorData(skillId))
            {
                PassiveSkillEditorData editorData = skillDataManager.GetPassiveSkillEditorData(skillId);
                var confSkill = Config.Get<ConfSkill>(skillId, true);
                dataExp = GetFightData(editorData, confSkill);
            }

            skillDataManager = null;
            effectDataManager = null;
            return dataExp;
        }

        /// <summary>
        /// Each skill block contributes the effect list the config maps to this skill ID and the
        /// block's index. Blocks are visited in list order, and that order decides the IDs the
        /// effects receive.
        /// </summary>
        private static SkillFightData GetFightData(SkillEditorData data, ConfSkill conf)
        {
            if (conf == null || data == null)
                return null;
            var effectFightDataList = new List<EffectFightData>();
            var skillId = data.ID;
            for (int i = 0; i < data.SkillBlockDatas.Count; i++)
            {
                int effectDataListID = conf.GetEffectDataListID(skillId, data.SkillBlockDatas[i].GetIndex());
                AddEffectFightDatas(effectFightDataList, effectDataListID);
            }

            var fightData = new SkillFightData();
            fightData.ID = data.ID;
            fightData.EffectDatas = effectFightDataList;
            return fightData;
        }

        /// <summary>
        /// A passive skill gathers three effect lists in a fixed order: the config list at index 0,
        /// then the enter-halo list, then the leave-halo list.
        /// </summary>
        private static SkillFightData GetFightData(PassiveSkillEditorData data, ConfSkill conf)
        {
            if(conf == null || data == null)
                return null;
            var effectFightDataList = new List<EffectFightData>();
            var skillId = data.ID;
            var attackComboDataId = conf.GetEffectDataListID(skillId, 0);
            AddEffectFightDatas(effectFightDataList, attackComboDataId);
            
            AddEffectFightDatas(effectFightDataList, data.EnterHaloEffectDataListId);
            
            AddEffectFightDatas(effectFightDataList, data.LeaveHaloEffectDataListId);

            var fightData = new SkillFightData();
            fightData.ID = data.ID;
            fightData.EffectDatas = effectFightDataList;
            return fightData;
        }

        /// <summary>
        /// Recurses through container effects, carrying how many times a leaf may run. Start and
        /// final children of a sub-caster inherit the count. Collision children inherit it only
        /// when the sub-caster disappears on detection; otherwise they get -1. A negative count
        /// passes through every later level unchanged.
        /// </summary>
        private static void GetEffectFightData(EffectData effect, List<EffectFightData> fightDatas, int maxExecutionCount = 1)
        {
            if (effect as SubCasterEffectData != null)
            {
                var temp = effect as SubCasterEffectData;
                foreach (var startEffectData in temp.StartEffectData)
                {
                    GetEffectFightData(startEffectData, fightDatas, maxExecutionCount);
                }
                foreach (var finalEffectData in temp.FinalEffectData)
                {
                    GetEffectFightData(finalEffectData, fightDatas, maxExecutionCount);
                }
                foreach (var collisionEffectData in temp.CollisionEffectData)
                {
                    if(temp.DisappearWhenDetected)
                        GetEffectFightData(collisionEffectData, fightDatas, maxExecutionCount);
                    else
                        GetEffectFightData(collisionEffectData, fightDatas, -1);
                }
                foreach (var tickEffectData in temp.TickEffectData)
                {
                    if(maxExecutionCount < 0)
                        GetEffectFightData(tickEffectData, fightDatas, maxExecutionCount);
                    else
                        GetEffectFightData(tickEffectData, fightDatas, maxExecutionCount * Mathf.FloorToInt(effect.EffectiveTime / effect.IntervalTime));
                }
            }
            else if (effect as MultipleEffectEffectData != null)
            {
                // Every weighted choice is visited with the same count, whatever its weight.
                var temp = effect as MultipleEffectEffectData;
                foreach (var effectDataAndWeight in temp.EffectDataAndWeights)
                {
                    GetEffectFightData(effectDataAndWeight.EffectData, fightDatas, maxExecutionCount);
                }
            }
            else
            {
                // Only these four leaf types produce an entry; any other effect type contributes
                // nothing.
                bool add = false;
                EffectFightData newFightData = null;
                if (effect as DamageEffectData!= null)
                {
                    var effectData = effect as DamageEffectData;
                    newFightData = new EffectFightData(effectData.BaseFightData, effectData.ExtraFightData);
                    add = true;
                }
                else if (effect as BuffEffectData != null)
                {
                    var effectData = effect as BuffEffectData;
                    newFightData = new EffectFightData(effectData.BaseFightData, effectData.ExtraFightData);
                    add = true;
                }
                else if (effect as ChangeAttributeEffectData != null)
                {
                    var effectData = effect as ChangeAttributeEffectData;
                    newFightData = new EffectFightData(effectData.BaseFightData, effectData.ExtraFightData);
                    add = true;
                }
                else if (effect as ChangeHPEffectData != null)
                {
                    var effectData = effect as ChangeHPEffectData;
                    newFightData = new EffectFightData(effectData.BaseFightData, effectData.ExtraFightData);
                    add =true;
                }

                // Example: the first visit appends the entry, sets ID 1 and count 1. A second
                // visit with count 3 finds the same reference at slot 1 and raises the count to 4.
                if (add)
                {
                    if (_IsFightDataInList(fightDatas, effect.BaseFightData))
                    {
                        effect.BaseFightData.MaxExecutionCount += maxExecutionCount;
                    }
                    else
                    {
                        fightDatas.Add(newFightData);
                        // The 1-based list position is written back into the source effect data,
                        // and _IsFightDataInList relies on it later. This changes the shared
                        // effect data, not just the exported list.
                        effect.BaseFightData.ID = fightDatas.Count;
                        effect.BaseFightData.MaxExecutionCount = maxExecutionCount;
                    }
                }
            }
        }

        /// <summary>
        /// A missing list (null) is skipped. Each top-level effect starts at the default count of
        /// 1.
        /// </summary>
        private static void AddEffectFightDatas(List<EffectFightData> effectFightDataList, int effectDataListID)
        {
            var effectDatas = effectDataManager.GetEffectList(effectDataListID);
            if (effectDatas != null)
            {
                for (int j = 0; j < effectDatas.Count; j++)
                {
                    GetEffectFightData(effectDatas[j], effectFightDataList);
                }
            }
        }

        /// <summary>
        /// Finds an existing entry through the ID stored on the data instead of searching the list.
        /// An ID of 0, an ID out of range, or an ID left from another export whose slot holds a
        /// different object returns false, so the effect is treated as new.
        /// </summary>
        private static bool _IsFightDataInList(List<EffectFightData> fightDatas, EffectBaseFightData data)
        {
            if (data.ID > 0 && (data.ID <= fightDatas.Count))
            {
                if ((object)fightDatas[data.ID-1].BaseData == (object)data)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
