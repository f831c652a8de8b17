/*
 * Holds the data for one block of a skill and the runtime object that pairs that data with its
 * effect list. SkillBlockData stores timing points, model and weapon hiding windows, per-phase
 * interrupt settings, referenced conditions and timed actions. It converts to and from binary and
 * XML, and every read and write passes through FixInterruptType so that zero-length phases carry
 * interrupt type 0. SkillBlock wraps one SkillBlockData with the effect list looked up from
 * EffectDataManager, falling back to a derived list ID and then to an empty list. Its properties
 * return defaults when no data is attached.
 */
#define UNITY
using System;
using System.Collections.Generic;

using System.Xml;
using System.IO;

using Unique;
using Unique.Xml;

namespace CALTAVIA.Fight
{
    #region SkillBlock
    /// <summary>
    /// Instances should be fresh before ReadBinary or ReadXml, since both append to Conditions and
    /// SkillActions instead of clearing them.
    /// </summary>
    public class SkillBlockData : ICloneable
    {
        public int Index = 0;

        public string Name;

        /// <summary>
        /// Maps a condition ID to a flag: true checks the condition against the caster, false
        /// against the receiver (see SkillBlock.CheckCondition). XML stores the flag as
        /// CheckCaster.
        /// </summary>
        public Dictionary<int, bool> Conditions = new Dictionary<int, bool>();

        public bool HideModel = false;
        // 模型隐藏开始时间
        public float HideModelStartTime = 0.0f;
        // 模型隐藏持续时间
        public float HideModelTotalTime = 0.2f;

        public bool HideWeapon = false;
        // 武器隐藏开始时间
        public float HideWeaponStartTime = 0.0f;
        // 武器隐藏持续时间
        public float HideWeaponTotalTime = 0.2f;


        // Block所对的动画播放时间。
        public float TotalTime;
        // Action和Effect开始触发前的时间
        public float T0;
        // Action和Effect开始触发后的时间
        public float T1;
        //准备动作和BUFF中断
        //0无设置，1中断，2不中断
        public int TS_T0_InterruptType;
        //效果和BUFF中断类型
        public int T0_T1_InterruptType;
        //攻击动作和BUFF中断类型
        //0无设置，1中断，2不中断
        public int T1_TE_InterruptType;
        /// <summary>
        /// 是否循环攻击：如果为true，有多个目标时，说明这回合转换了多个目标
        /// </summary>
        public bool Loop = false;
        // Block中T0时间开始播放的Action
        public List<SkillAction> SkillActions = new List<SkillAction>();

        public int GetIndex()
        {
            return Index;
        }
        public string GetName()
        {
            return Name;
        }
        /// <summary>
        /// Orders blocks by ascending Index for List.Sort: the result is negative when x comes
        /// first, e.g. indexes 2 and 5 give -3.
        /// </summary>
        public static int Compare(SkillBlockData x, SkillBlockData y)
        {
            return x.Index - y.Index;
        }

        /// <summary>
        /// MemberwiseClone copies every field, including the Conditions and SkillActions
        /// references, so both collections are rebuilt here; otherwise the clone and the original
        /// would share and edit the same dictionary and list. Each action is cloned too, while
        /// value fields and the Name string come from the memberwise step.
        /// </summary>
        public object Clone()
        {
            SkillBlockData blockData = (SkillBlockData)MemberwiseClone();
            blockData.Conditions = new Dictionary<int, bool>();
            foreach (var pair in Conditions)
            {
                blockData.Conditions.Add(pair.Key, pair.Value);
            }
            blockData.SkillActions = new List<SkillAction>();
            for (int i = 0; i < SkillActions.Count; ++i)
            {
                blockData.SkillActions.Add((SkillAction)SkillActions[i].Clone());
            }
            return blockData;
        }
        /// <summary>
        /// Sorts in place with SkillAction.Compare, so WriteBinary and WriteXml also reorder the
        /// live list they are writing.
        /// </summary>
        public void SortSkillAction()
        {
            SkillActions.Sort(SkillAction.Compare);
        }
        /// <summary>
        /// Resets the interrupt type of any phase whose length is zero: start to T0, T0 to T1, and
        /// T1 to TotalTime. Example: T0 = 0, T1 = 0.5, TotalTime = 0.5 clears TS_T0 and T1_TE but
        /// keeps T0_T1.
        /// </summary>
        public void FixInterruptType()
        {
            if (T0.IsZero())
            {
                TS_T0_InterruptType = 0;
            }
            if ((T1 - T0).IsZero())
            {
                T0_T1_InterruptType = 0;
            }
            if ((TotalTime - T1).IsZero())
            {
                T1_TE_InterruptType = 0;
            }
        }


        /// <summary>
        /// Field order must match WriteBinary exactly. Dictionary.Add throws on a repeated
        /// condition ID, so data containing one fails to load.
        /// </summary>
        public virtual void ReadBinary(BinaryReader reader)
        {
            Index = reader.ReadInt32();
            Name = reader.ReadString();
            int conditionCount = reader.ReadInt32();
            for (int i = 0; i < conditionCount; ++i)
            {
                Conditions.Add(reader.ReadInt32(), reader.ReadBoolean());
            }
            HideModel = reader.ReadBoolean();
            HideModelStartTime = reader.ReadSingle();
            HideModelTotalTime = reader.ReadSingle();
            HideWeapon = reader.ReadBoolean();
            HideWeaponStartTime = reader.ReadSingle();
            HideWeaponTotalTime = reader.ReadSingle();
            TotalTime = reader.ReadSingle();
            T0 = reader.ReadSingle();
            T1 = reader.ReadSingle();
            TS_T0_InterruptType = reader.ReadInt32();
            T0_T1_InterruptType = reader.ReadInt32();
            T1_TE_InterruptType = reader.ReadInt32();
            Loop = reader.ReadBoolean();

            int count = reader.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                // C# evaluates arguments left to right, so name, start time and fade length are
                // read in the same order WriteBinary writes them.
                SkillActions.Add(new SkillAction(reader.ReadString(), reader.ReadSingle(), reader.ReadSingle()));
            }

            // Normalises interrupt types even when the stored values were not normalised.
            FixInterruptType();
        }
        public virtual void WriteBinary(BinaryWriter writer)
        {
            // Normalising before writing keeps the saved data equal to what ReadBinary would
            // produce from it.
            FixInterruptType();
            writer.Write(Index);
            writer.Write(Name);
            writer.Write(Conditions.Count);
            foreach (var pair in Conditions)
            {
                writer.Write(pair.Key);
                writer.Write(pair.Value);
            }
            writer.Write(HideModel);
            writer.Write(HideModelStartTime);
            writer.Write(HideModelTotalTime);
            writer.Write(HideWeapon);
            writer.Write(HideWeaponStartTime);
            writer.Write(HideWeaponTotalTime);
            writer.Write(TotalTime);
            writer.Write(T0);
            writer.Write(T1);
            writer.Write(TS_T0_InterruptType);
            writer.Write(T0_T1_InterruptType);
            writer.Write(T1_TE_InterruptType);
            writer.Write(Loop);
            SortSkillAction();
            writer.Write(SkillActions.Count);
            foreach (var act in SkillActions)
            {
                writer.Write(act.ActionName);
                writer.Write(act.ActionStartTime);
                writer.Write(act.FadeLength);
            }
        }

        public virtual void ReadXml(XmlElement element)
        {
            Index = XmlIO.ImportInt32Attribute(element, "Index");
            Name = XmlIO.ImportStringAttribute(element, "Name");
            // Child nodes are scanned twice, once for ReferenceCondition and once for SkillAction
            // elements, so their order within the XML does not matter.
            foreach (XmlNode node in element.ChildNodes)
            {
                if (node.Name == "ReferenceCondition")
                {
                    Conditions.Add(XmlIO.ImportInt32Attribute(node as XmlElement, "ID"),
                        XmlIO.ImportBooleanAttribute(node as XmlElement, "CheckCaster"));
                }
            }
            HideModel = XmlIO.ImportBooleanAttribute(element, "HideModel");
            HideModelStartTime = XmlIO.ImportSingleAttribute(element, "HideModelStartTime");
            HideModelTotalTime = XmlIO.ImportSingleAttribute(element, "HideModelTotalTime");
            HideWeapon = XmlIO.ImportBooleanAttribute(element, "HideWeapon");
            HideWeaponStartTime = XmlIO.ImportSingleAttribute(element, "HideWeaponStartTime");
            HideWeaponTotalTime = XmlIO.ImportSingleAttribute(element, "HideWeaponTotalTime");
            TotalTime = XmlIO.ImportSingleAttribute(element, "TotalTime");
            T0 = XmlIO.ImportSingleAttribute(element, "T0");
            T1 = XmlIO.ImportSingleAttribute(element, "T1");
            TS_T0_InterruptType = XmlIO.ImportInt32Attribute(element, "TS_T0_InterruptType");
            T0_T1_InterruptType = XmlIO.ImportInt32Attribute(element, "T0_T1_InterruptType");
            T1_TE_InterruptType = XmlIO.ImportInt32Attribute(element, "T1_TE_InterruptType");
            Loop = XmlIO.ImportBooleanAttribute(element, "Loop");
            foreach (XmlNode node in element.ChildNodes)
            {
                if (node.Name == "SkillAction")
                {
                    // The action is built empty and then filled from its attributes; the
                    // constructor's name and start time are overwritten.
                    SkillAction act = new SkillAction(null, 0f);
                    act.ActionName = XmlIO.ImportStringAttribute(node as XmlElement, "ActionName");
                    act.ActionStartTime = XmlIO.ImportSingleAttribute(node as XmlElement, "ActionStartTime");
                    act.FadeLength = XmlIO.ImportSingleAttribute(node as XmlElement, "FadeLength");
                    SkillActions.Add(act);
                }
            }

            FixInterruptType();
        }
        public virtual void WriteXml(XmlDocument doc, XmlElement element)
        {
            FixInterruptType();
            XmlIO.ExportAttribute(doc, element, "Index", Index);
            XmlIO.ExportAttribute(doc, element, "Name", Name);
            // Conditions become ReferenceCondition child elements, written before the sorted
            // SkillAction children.
            foreach (var pair in Conditions)
            {
                XmlElement child = doc.CreateElement("ReferenceCondition");
                XmlIO.ExportAttribute(doc, child, "ID", pair.Key);
                XmlIO.ExportAttribute(doc, child, "CheckCaster", pair.Value);
                element.AppendChild(child);
            }
            XmlIO.ExportAttribute(doc, element, "HideModel", HideModel);
            XmlIO.ExportAttribute(doc, element, "HideModelStartTime", HideModelStartTime);
            XmlIO.ExportAttribute(doc, element, "HideModelTotalTime", HideModelTotalTime);
            XmlIO.ExportAttribute(doc, element, "HideWeapon", HideWeapon); 
            XmlIO.ExportAttribute(doc, element, "HideWeaponStartTime", HideWeaponStartTime);
            XmlIO.ExportAttribute(doc, element, "HideWeaponTotalTime", HideWeaponTotalTime);
            XmlIO.ExportAttribute(doc, element, "TotalTime", TotalTime); 
            XmlIO.ExportAttribute(doc, element, "T0", T0); 
            XmlIO.ExportAttribute(doc, element, "T1", T1);
            XmlIO.ExportAttribute(doc, element, "TS_T0_InterruptType", TS_T0_InterruptType);
            XmlIO.ExportAttribute(doc, element, "T0_T1_InterruptType", T0_T1_InterruptType);
            XmlIO.ExportAttribute(doc, element, "T1_TE_InterruptType", T1_TE_InterruptType);
            XmlIO.ExportAttribute(doc, element, "Loop", Loop);
            SortSkillAction();
            foreach (var act in SkillActions)
            {
                XmlElement child = doc.CreateElement("SkillAction");
                XmlIO.ExportAttribute(doc, child, "ActionName", act.ActionName);
                XmlIO.ExportAttribute(doc, child, "ActionStartTime", act.ActionStartTime);
                XmlIO.ExportAttribute(doc, child, "FadeLength", act.FadeLength);
                element.AppendChild(child);
            }
        }
    }
    #endregion



    #region SkillBlockNET
    /// <summary>
    /// Runtime view of one block of a skill at a given level: it pairs a SkillBlockData, which may
    /// be null, with the list of EffectData to apply.
    /// </summary>
    public class SkillBlock
    {
        public readonly int SkillId;
        public readonly int Level;
        public readonly int EffectDataListId;
        public readonly SkillBlockData Data;
        private readonly List<EffectData> _effectDatas;
        public SkillBlock(int skillId, int level, SkillBlockData data, int effectDataListId)
        {
            SkillId = skillId;
            Level = level;
            Data = data;
            _effectDatas = EffectDataManager.Instance.GetEffectList(effectDataListId);
            EffectDataListId = effectDataListId;
            // When the requested list is missing and differs from the derived ID skillId * 10 +
            // block index, the derived list is tried and EffectDataListId is updated to it. For
            // example, skill 1203 with block index 2 falls back to list 12032.
            if (_effectDatas == null)
            {
                if (Data != null && effectDataListId != skillId * 10 + Data.GetIndex())
                {
                    LogMan.ErrorOnce("技能{0}等级{1}效果列表{2}找不到，使用{3}效果列表！！！", skillId, level, effectDataListId, skillId * 10 + Data.GetIndex());
                    _effectDatas = EffectDataManager.Instance.GetEffectList(skillId * 10 + Data.GetIndex());
                    EffectDataListId = (skillId * 10 + Data.GetIndex());
                }
            }
            // If both lookups fail, an empty list is used. As a result _effectDatas is never null
            // once the constructor returns, and EffectDataListId reports the ID last tried.
            if (_effectDatas == null)
            {
                LogMan.ErrorOnce("技能{0}等级{1}效果列表{2}找不到！！！", skillId, level, EffectDataListId);
                _effectDatas = new List<EffectData>();
            }
        }

        /// <summary>
        /// Since the constructor never leaves _effectDatas null, this depends in practice only on
        /// whether Data was supplied.
        /// </summary>
        public bool IsActive()
        {
            return Data != null && _effectDatas != null;
        }
        /// <summary>
        /// Every referenced condition must pass; because of the &amp;&amp; short-circuit, once one
        /// fails the remaining skill.CheckCondition calls are skipped. A block with no data or no
        /// conditions passes.
        /// </summary>
        public bool CheckCondition(ISkill skill, ISkillCaster caster, ISkillReceiver receiver)
        {
            bool ret = true;
            if (Data != null)
            {
                foreach (var pair in Data.Conditions)
                {
                    int k = pair.Key;
                    bool v = pair.Value;
                    if (v)
                    {
                        ret = ret && skill.CheckCondition(caster.GetID(), k);
                    }
                    else
                    {
                        ret = ret && skill.CheckCondition(receiver.GetID(), k);
                    }
                }
            }
            return ret;
        }

        #region Encapsulation
        /// <summary>
        /// Returns the stored list itself, so callers that modify it change this block's effects.
        /// </summary>
        public List<EffectData> EffectDatas
        {
            get
            {                
                if (_effectDatas != null)
                {
                    return _effectDatas;
                }
                return new List<EffectData>();
            }
        }
        /// <summary>
        /// Falls back to a fixed placeholder string when no data is attached.
        /// </summary>
        public string Name
        {
            get
            {
                if (Data != null)
                {
                    return Data.Name;
                }
                return "boot.not.found";
            }
        }
        public float TotalTime
        {
            get
            {
                if (Data != null)
                {
                    return Data.TotalTime;
                }
                return 0;
            }
        }
        public bool HideModel
        {
            get
            {
                if (Data != null)
                {
                    return Data.HideModel;
                }
                return false;
            }
        }
        public bool HideWeapon
        {
            get
            {
                if (Data != null)
                {
                    return Data.HideWeapon;
                }
                return false;
            }
        }
        public float HideModelStartTime
        {
            get
            {
                if (Data != null)
                {
                    return Data.HideModelStartTime;
                }
                return 0.0f;
            }
        }
        public float HideModelTotalTime
        {
            get
            {
                if (Data != null)
                {
                    return Data.HideModelTotalTime;
                }
                return 0.0f;
            }
        }
        /// <summary>
        /// Zero when hiding is off; otherwise start plus duration, e.g. 0.1 + 0.2 gives 0.3.
        /// </summary>
        public float HideModelEndTime
        {
            get
            {
                return HideModel ? HideModelStartTime + HideModelTotalTime : 0.0f;
            }
        }
        public float HideWeaponStartTime
        {
            get
            {
                if (Data != null)
                {
                    return Data.HideWeaponStartTime;
                }
                return 0.0f;
            }
        }
        public float HideWeaponTotalTime
        {
            get
            {
                if (Data != null)
                {
                    return Data.HideWeaponTotalTime;
                }
                return 0.0f;
            }
        }
        /// <summary>
        /// Same rule as HideModelEndTime, applied to the weapon window.
        /// </summary>
        public float HideWeaponEndTime
        {
            get
            {
                return HideWeapon ? HideWeaponStartTime + HideWeaponTotalTime : 0.0f;
            }
        }
        public float T0
        {
            get
            {
                if (Data != null)
                {
                    return Data.T0;
                }
                return 0;
            }
        }
        public float T1
        {
            get
            {
                if (Data != null)
                {
                    return Data.T1;
                }
                return 0;
            }
        }
        /// <summary>
        /// When Data was loaded through ReadBinary or ReadXml, the three interrupt types already
        /// follow FixInterruptType's zero-length rule.
        /// </summary>
        public int TS_T0_InterruptType
        {
            get
            {
                if (Data != null)
                {
                    return Data.TS_T0_InterruptType;
                }
                return 0;
            }
        }
        public int T0_T1_InterruptType
        {
            get
            {
                if (Data != null)
                {
                    return Data.T0_T1_InterruptType;
                }
                return 0;
            }
        }
        public int T1_TE_InterruptType
        {
            get
            {
                if (Data != null)
                {
                    return Data.T1_TE_InterruptType;
                }
                return 0;
            }
        }
        public bool IsLoop
        {
            get
            {
                if (Data != null)
                {
                    return Data.Loop;
                }
                return false;
            }
        }
        /// <summary>
        /// With Data present, this is the block's own list. Without it, a new empty list is
        /// returned on each call, so anything added is lost.
        /// </summary>
        public List<SkillAction> SkillActions
        {
            get
            {
                if (Data != null)
                {
                    return Data.SkillActions;
                }
                return new List<SkillAction>();
            }
        }
        /// <summary>
        /// Returns the same list as EffectDatas.
        /// </summary>
        public List<EffectData> EffectData
        {
            get
            {
                if (_effectDatas != null)
                {
                    return _effectDatas;
                }
                return new List<EffectData>();
            }
        }
        #endregion
    }
    #endregion
}
