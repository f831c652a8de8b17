/*
 * Holds one active skill's editor definition: targeting values, slider and progress-bar timing,
 * auto-rotation, manual move and rotate, area and cast-range settings, plus lists of conditions,
 * skill blocks and event blocks. The object can be deep-cloned and round-tripped through a binary
 * stream or an XML element. Both readers sort the three lists after loading and clamp the
 * auto-rotate times to the summed duration of the blocks. The binary reader and writer must keep
 * the same field order, because the stream carries no names. The XML reader also turns an element
 * with no block children into a single block read from the element's own attributes.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Linq;
using Unique.Xml;
using UnityEngine;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// 技能编辑器数据类，包含创建的内容、依赖的数据及编辑器里选用的数据的定义。
    /// </summary>
    public class SkillEditorData : ISkillEditorData, System.ICloneable
    {
        /// <summary>
        /// Overwritten by both readers; the binary format stores it as the third Int32, after ID
        /// and Group.
        /// </summary>
        public int TargetType = 2;

        /// <summary>
        /// 设置一个大概的范围，公示上技能指针能控制的最大范围。在技能开始计算范围时起作用！
        /// </summary>
        public float Radius = 2.0f;

        /// <summary>
        /// 表示有且仅有一种类型
        /// </summary>
        public int ID;

        /// <summary>
        /// Returned through GetGroup.
        /// </summary>
        public int Group;

        public bool HasSlider = false;

        public bool IsSliderRightToLeft = false;

        public bool ShowSlider = true;

        public float SliderStartTime;

        /// <summary>
        /// The name is used as written here as the XML attribute name, so renaming either side
        /// stops existing files from loading this value.
        /// </summary>
        public float SilderEndTime;

        public bool HasProgressBar = false;

        public float ProgressBarStartTime;

        public float ProgressBarEndTime;

        /// <summary>
        /// BinaryWriter.Write(string) throws on null, so this must be non-null before WriteBinary
        /// runs.
        /// </summary>
        public String ProgressBarAttachBone;

        public FFVector3 ProgressBarOffset;

        public bool AutoRotate = true;

        /// <summary>
        /// Together with AutoRotateTurnTime and AutoRotateEndTime, this is clamped by
        /// FixAutoRotateTime to the skill's total block duration after every load.
        /// </summary>
        public float AutoRotateDelayTime;

        public float AutoRotateTurnTime;

        public float AutoRotateEndTime;

        public bool ManuallyMove = false;

        public bool ManuallyMoveSpeedRelative = true;

        public float ManuallyMoveSpeed;

        public bool ManuallyRotate = false;

        /// <summary>
        /// 摇杆从按下到开始触发IncreaseManuallyRotate之间的延时。
        /// </summary>
        public float ManuallyRotateDelay = 0.2f;

        public float AreaRadius;

        public float AreaRange;

        public float DeathFlyDistance;

        public float DeathFlyTime;

        /// <summary>
        /// Stored as its Int32 value in both formats, so renumbering the enum changes what saved
        /// data means.
        /// </summary>
        public EffectAreaType AoeAreaType = EffectAreaType.None;

        public SkillCastType SkillCastType;

        /// <summary>
        /// Like ProgressBarAttachBone, this must be non-null for WriteBinary.
        /// </summary>
        public String SkillCastRangeGFXPath;

        public FFVector3 SkillCastRangeScale;
        /// <summary>
        /// 技能编辑器使用功能，不保存到服务器
        /// </summary>
        public List<SkillCondition> Conditions = new List<SkillCondition>();

        /// <summary>
        /// Sorted by start time after each load. The exporter walks these blocks in order and looks
        /// up one effect list per block index.
        /// </summary>
        public List<SkillBlockData> SkillBlockDatas = new List<SkillBlockData>();

        /// <summary>
        /// Sorted by trigger time after each load.
        /// </summary>
        public List<SkillEventBlock> SkillEventBlocks = new List<SkillEventBlock>();
        #region interface
        /// <summary>
        /// 深复制
        /// </summary>
        /// <returns></returns>
        public virtual System.Object Clone()
        {
            // The member-wise copy shares the three lists with the original. Each list is then
            // replaced by a new list of cloned elements, so the copy can be edited without
            // touching the source.
            var clone = ((SkillEditorData)this.MemberwiseClone());

            clone.Conditions = new List<SkillCondition>();
            for (int i = 0; i < Conditions.Count; i++)
            {
	            clone.Conditions.Add((SkillCondition)Conditions[i].Clone());
            }
            
            clone.SkillBlockDatas = new List<SkillBlockData>();
            for (int i = 0; i < SkillBlockDatas.Count; i++)
            {
	            clone.SkillBlockDatas.Add((SkillBlockData)SkillBlockDatas[i].Clone());
            }
            
            clone.SkillEventBlocks = new List<SkillEventBlock>();
            for (int i = 0; i < SkillEventBlocks.Count; i++)
            {
	            clone.SkillEventBlocks.Add((SkillEventBlock)SkillEventBlocks[i].Clone());
            }
            
            return clone;
        }

        public SkillBaseType GetBaseType()
        {
            // Always reports the active-skill kind, unlike the passive editor data handled by the
            // exporter.
            return SkillBaseType.Skill;
        }

        public virtual int GetID()
        {
            return ID;
        }

        public virtual int GetGroup()
        {
            return Group;
        }

        /// <summary>
        /// 按技能块的起始时间进行排序
        /// </summary>
        public void SortSkillBlockDatas ()
        {
	        // List.Sort is not stable, so blocks that compare equal may change their relative
	        // order.
	        SkillBlockDatas.Sort(SkillBlockData.Compare);
        }
        /// <summary>
        /// 按技能条件的起始时间进行排序
        /// </summary>
        public void SortSkillConditions ()
        {
	        Conditions.Sort(SkillCondition.Compare);
        }
        /// <summary>
        /// 按技能通知函数的触发时间进行排序
        /// </summary>
        public void SortSkillEventBlocks ()
        {
	        SkillEventBlocks.Sort(SkillEventBlock.Compare);
        }
        #endregion
        /// <summary>
        /// Fits the auto-rotate window into [0, TotalTime]. An end of zero or less means the whole
        /// skill. The delay is clamped before the turn time, so delay plus turn never exceeds
        /// TotalTime. Example: TotalTime 2, delay 1.5, turn 1, end 0 gives end 2, delay 1.5, turn
        /// 0.5. The end time is not compared with delay plus turn.
        /// </summary>
        public void FixAutoRotateTime(float TotalTime)
        {
            if (AutoRotateEndTime <= 0.0f)
            {
                AutoRotateEndTime = TotalTime;
            }

            if (AutoRotateEndTime > TotalTime)
            { 
                AutoRotateEndTime = TotalTime;
            }

            if (AutoRotateDelayTime < 0.0f)
            {
                AutoRotateDelayTime = 0.0f;
            }
            if (AutoRotateDelayTime > TotalTime)
            {
                AutoRotateDelayTime = TotalTime;
            }

            if (AutoRotateTurnTime < 0.0f)
            { 
                AutoRotateTurnTime = 0.0f;
            }
            if (AutoRotateDelayTime + AutoRotateTurnTime > TotalTime)
            { 
                AutoRotateTurnTime = TotalTime - AutoRotateDelayTime;
            }
        }

        #region Binary Related
        /// <summary>
        /// Adds to the existing lists without clearing them, so it expects a fresh instance, as
        /// CreateFromBinary provides. Every read must match WriteBinary in order and type; adding a
        /// field at one place means adding it at the same place in both and makes older streams
        /// unreadable.
        /// </summary>
        public virtual void ReadBinary(BinaryReader reader)
        {
            ID = reader.ReadInt32();
            Group = reader.ReadInt32();
            TargetType = reader.ReadInt32();
            Radius = reader.ReadSingle();

            HasSlider = reader.ReadBoolean();
            IsSliderRightToLeft = reader.ReadBoolean();
            ShowSlider = reader.ReadBoolean();
            SliderStartTime = reader.ReadSingle();
            SilderEndTime = reader.ReadSingle();
            HasProgressBar = reader.ReadBoolean();
			ProgressBarStartTime = reader.ReadSingle();
			ProgressBarEndTime = reader.ReadSingle();
            ProgressBarAttachBone = reader.ReadString();
            // C# evaluates the arguments left to right, so x, y and z are read in the order
            // WriteBinary writes them.
            ProgressBarOffset = new FFVector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
            
            AutoRotate = reader.ReadBoolean();
            AutoRotateDelayTime = reader.ReadSingle();
            AutoRotateTurnTime = reader.ReadSingle();
            AutoRotateEndTime = reader.ReadSingle();

            ManuallyMove = reader.ReadBoolean();
            ManuallyMoveSpeedRelative = reader.ReadBoolean();
            ManuallyMoveSpeed = reader.ReadSingle();
			ManuallyRotate = reader.ReadBoolean();
            ManuallyRotateDelay = reader.ReadSingle();

            AoeAreaType = (EffectAreaType)reader.ReadInt32();
            AreaRadius = reader.ReadSingle();
            AreaRange = reader.ReadSingle();
            DeathFlyDistance = reader.ReadSingle();
            DeathFlyTime = reader.ReadSingle();
            
            SkillCastType = (SkillCastType) reader.ReadInt32();
            SkillCastRangeGFXPath = reader.ReadString();
            SkillCastRangeScale = new FFVector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
            // A condition the factory returns as null is dropped, so fewer conditions may be
            // loaded than the stored count.
            int ConditionCount = reader.ReadInt32();
            for (int i = 0; i < ConditionCount; ++i)
            {
                SkillCondition cond = SkillConditionFactory.CreateReadBinary(reader);
                if (cond != null)
                {
                    Conditions.Add(cond);
                }
            }
			SortSkillConditions();

            int SubSkillBlockCount = reader.ReadInt32();
            // The sum is taken before sorting; addition does not depend on block order.
            float TotalTime = 0.0f;
            for (int i = 0; i < SubSkillBlockCount; ++i)
            {
                SkillBlockData data = new SkillBlockData();
                data.ReadBinary(reader);
                SkillBlockDatas.Add(data);
                TotalTime += data.TotalTime;
            }
			SortSkillBlockDatas();

            int SkillEventBlockCount = reader.ReadInt32();
            for (int i = 0; i < SkillEventBlockCount; ++i)
            {
                SkillEventBlock eb = new SkillEventBlock();
                eb.ReadBinary(reader);
                SkillEventBlocks.Add(eb);
            }
			SortSkillEventBlocks();

            // Runs last, once the total duration of all blocks is known.
            FixAutoRotateTime(TotalTime);
        }

        /// <summary>
        /// Goes through the virtual instance method, so a subclass's override is used.
        /// </summary>
        public static void WriteBinary(BinaryWriter writer, SkillEditorData data)
        {
            data.WriteBinary(writer);
        }

        /// <summary>
        /// Always creates the base class, so subclass fields are never read this way.
        /// </summary>
        public static SkillEditorData CreateFromBinary(BinaryReader reader)
        {
            SkillEditorData data = new SkillEditorData();
            data.ReadBinary(reader);
            return data;
        }

        /// <summary>
        /// Lists are written in their current order; the readers sort them again on load.
        /// </summary>
        public virtual void WriteBinary(BinaryWriter writer)
        {
            writer.Write(ID);
            writer.Write(Group);
            writer.Write(TargetType);
            writer.Write(Radius);

            writer.Write(HasSlider);
            writer.Write(IsSliderRightToLeft);
            writer.Write(ShowSlider);
            writer.Write(SliderStartTime);
            writer.Write(SilderEndTime);
            writer.Write(HasProgressBar);
            writer.Write(ProgressBarStartTime);
            writer.Write(ProgressBarEndTime);
            writer.Write(ProgressBarAttachBone);
            writer.Write(ProgressBarOffset.x);
            writer.Write(ProgressBarOffset.y);
            writer.Write(ProgressBarOffset.z);

            writer.Write(AutoRotate);
            writer.Write(AutoRotateDelayTime);
            writer.Write(AutoRotateTurnTime);
            writer.Write(AutoRotateEndTime);

            writer.Write(ManuallyMove);
            writer.Write(ManuallyMoveSpeedRelative);
            writer.Write(ManuallyMoveSpeed);
            writer.Write(ManuallyRotate);
            writer.Write(ManuallyRotateDelay);

            writer.Write((int)AoeAreaType);
            writer.Write(AreaRadius);
            writer.Write(AreaRange);
            writer.Write(DeathFlyDistance);
            writer.Write(DeathFlyTime);
            
            writer.Write((int) SkillCastType);
            writer.Write(SkillCastRangeGFXPath);
            writer.Write(SkillCastRangeScale.x);
            writer.Write(SkillCastRangeScale.y);
            writer.Write(SkillCastRangeScale.z);

            // Each list is preceded by its count, which is what the reader loops on.
            writer.Write(Conditions.Count);
            foreach (SkillCondition cond in Conditions)
            {
                cond.WriteBinary(writer);
            }

            writer.Write(SkillBlockDatas.Count);
            foreach (SkillBlockData data in SkillBlockDatas)
            {
                data.WriteBinary(writer);
            }

            writer.Write(SkillEventBlocks.Count);
            foreach (SkillEventBlock eb in SkillEventBlocks)
            {
                eb.WriteBinary(writer);
            }
        }
        #endregion

        #region XML Related
        /// <summary>
        /// Like ReadBinary, this adds to the lists instead of replacing them. Only Radius passes an
        /// explicit default; the other attributes use the XmlIO defaults when missing.
        /// </summary>
        public virtual void ReadXml(System.Xml.XmlElement element)
        {
            ID = XmlIO.ImportInt32Attribute(element, "ID");
            Group = XmlIO.ImportInt32Attribute(element, "Group");
            TargetType = XmlIO.ImportInt32Attribute(element, "TargetType");
            Radius = XmlIO.ImportSingleAttribute(element, "Radius", 0f);

            HasSlider = XmlIO.ImportBooleanAttribute(element, "HasSlider");
            IsSliderRightToLeft = XmlIO.ImportBooleanAttribute(element, "IsSliderRightToLeft");
            ShowSlider = XmlIO.ImportBooleanAttribute(element, "ShowSlider");
            SliderStartTime = XmlIO.ImportSingleAttribute(element, "SliderStartTime");
            SilderEndTime = XmlIO.ImportSingleAttribute(element, "SilderEndTime");
            HasProgressBar = XmlIO.ImportBooleanAttribute(element, "HasProgressBar");
            ProgressBarStartTime = XmlIO.ImportSingleAttribute(element, "ProgressBarStartTime");
            ProgressBarEndTime = XmlIO.ImportSingleAttribute(element, "ProgressBarEndTime");
            ProgressBarAttachBone = XmlIO.ImportStringAttribute(element, "ProgressBarAttachBone");
            ProgressBarOffset = XmlIO.ImportVector3Attribute(element, "ProgressBarOffset");

            AutoRotate = XmlIO.ImportBooleanAttribute(element, "AutoRotate");
            AutoRotateDelayTime = XmlIO.ImportSingleAttribute(element, "AutoRotateDelayTime");
            AutoRotateTurnTime = XmlIO.ImportSingleAttribute(element, "AutoRotateTurnTime");
            AutoRotateEndTime = XmlIO.ImportSingleAttribute(element, "AutoRotateEndTime");

            ManuallyMove = XmlIO.ImportBooleanAttribute(element, "ManuallyMove");
            ManuallyMoveSpeedRelative = XmlIO.ImportBooleanAttribute(element, "ManuallyMoveSpeedRelative");
            ManuallyMoveSpeed = XmlIO.ImportSingleAttribute(element, "ManuallyMoveSpeed");
            ManuallyRotate = XmlIO.ImportBooleanAttribute(element, "ManuallyRotate");
            ManuallyRotateDelay = XmlIO.ImportSingleAttribute(element, "ManuallyRotateDelay");
            AoeAreaType = (EffectAreaType)XmlIO.ImportInt32Attribute(element, "AoeAreaType");
            AreaRadius = XmlIO.ImportSingleAttribute(element, "AreaRadius");
            AreaRange = XmlIO.ImportSingleAttribute(element, "AreaRange");
            DeathFlyDistance = XmlIO.ImportSingleAttribute(element, "DeathFlyDistance");
            DeathFlyTime = XmlIO.ImportSingleAttribute(element, "DeathFlyTime");

            SkillCastType = (SkillCastType) XmlIO.ImportInt32Attribute(element, "SkillCastType");
            SkillCastRangeGFXPath = XmlIO.ImportStringAttribute(element, "SkillCastRangeGFXPath");
            SkillCastRangeScale = XmlIO.ImportVector3Attribute(element, "SkillCastRangeScale");

            float TotalTime = 0.0f;
            // Children are matched by element name, so the three kinds may be interleaved in any
            // order, and unknown children are ignored.
            foreach (XmlNode TempNode in element.ChildNodes)
            {
                if (TempNode.Name == "SkillCondition")
                {
                    SkillCondition condition = SkillConditionFactory.CreateReadXml(TempNode as XmlElement);
                    if (condition != null)
                    {
                        Conditions.Add(condition);
                    }
                }
                if (TempNode.Name == "SkillBlockData")
                {
                    SkillBlockData block = new SkillBlockData();
                    block.ReadXml(TempNode as XmlElement);
                    SkillBlockDatas.Add(block);
                    // In XML loading, the total time is the sum of all block durations.
                    TotalTime += block.TotalTime;
                }
                if (TempNode.Name == "SkillEventBlock")
                {
                    SkillEventBlock eblock = new SkillEventBlock();
                    eblock.ReadXml(TempNode as XmlElement);
                    SkillEventBlocks.Add(eblock);
                }
            }
			SortSkillConditions();
			SortSkillBlockDatas();
			SortSkillEventBlocks();

            // With no block children, the skill element itself is read as block 0 named
            // SkillBlock0, so an XML-loaded skill always has at least one block. The total time
            // then becomes that block's duration. The binary reader has no such fallback.
            if (SkillBlockDatas.Count == 0)
            {
                SkillBlockData block = new SkillBlockData();
                block.ReadXml(element);
                block.Index = 0;
                block.Name = "SkillBlock0";
                SkillBlockDatas.Add(block);
                TotalTime = block.TotalTime;
            }

            FixAutoRotateTime(TotalTime);
        }

        /// <summary>
        /// The child element names written here must match the names ReadXml checks. A skill with
        /// an empty block list writes no block children and is read back through the single-block
        /// fallback.
        /// </summary>
        public virtual void WriteXml(XmlDocument doc, XmlElement element)
        {
            XmlIO.ExportAttribute(doc, element, "ID", ID);
            XmlIO.ExportAttribute(doc, element, "Group", Group);
            XmlIO.ExportAttribute(doc, element, "TargetType", TargetType);
            XmlIO.ExportAttribute(doc, element, "Radius", Radius);

            XmlIO.ExportAttribute(doc, element, "HasSlider", HasSlider);
            XmlIO.ExportAttribute(doc, element, "IsSliderRightToLeft", IsSliderRightToLeft);
            XmlIO.ExportAttribute(doc, element, "ShowSlider", ShowSlider);
            XmlIO.ExportAttribute(doc, element, "SliderStartTime", SliderStartTime);
            XmlIO.ExportAttribute(doc, element, "SilderEndTime", SilderEndTime);
            XmlIO.ExportAttribute(doc, element, "HasProgressBar", HasProgressBar);
            XmlIO.ExportAttribute(doc, element, "ProgressBarStartTime", ProgressBarStartTime);
            XmlIO.ExportAttribute(doc, element, "ProgressBarEndTime", ProgressBarEndTime);
            XmlIO.ExportAttribute(doc, element, "ProgressBarAttachBone", ProgressBarAttachBone, false);
            XmlIO.ExportAttribute(doc, element, "ProgressBarOffset", ProgressBarOffset);

            XmlIO.ExportAttribute(doc, element, "AutoRotate", AutoRotate);
            XmlIO.ExportAttribute(doc, element, "AutoRotateDelayTime", AutoRotateDelayTime);
            XmlIO.ExportAttribute(doc, element, "AutoRotateTurnTime", AutoRotateTurnTime);
            XmlIO.ExportAttribute(doc, element, "AutoRotateEndTime", AutoRotateEndTime);

            XmlIO.ExportAttribute(doc, element, "ManuallyMove", ManuallyMove);
            XmlIO.ExportAttribute(doc, element, "ManuallyMoveSpeedRelative", ManuallyMoveSpeedRelative);
            XmlIO.ExportAttribute(doc, element, "ManuallyMoveSpeed", ManuallyMoveSpeed);
            XmlIO.ExportAttribute(doc, element, "ManuallyRotate", ManuallyRotate);
            XmlIO.ExportAttribute(doc, element, "ManuallyRotateDelay", ManuallyRotateDelay);

            XmlIO.ExportAttribute(doc, element, "AoeAreaType", (int)AoeAreaType);
            XmlIO.ExportAttribute(doc, element, "AreaRadius", AreaRadius);
            XmlIO.ExportAttribute(doc, element, "AreaRange", AreaRange);
            XmlIO.ExportAttribute(doc, element, "DeathFlyDistance", DeathFlyDistance);
            XmlIO.ExportAttribute(doc, element, "DeathFlyTime", DeathFlyTime);

            XmlIO.ExportAttribute(doc, element, "SkillCastType", (int) SkillCastType);
            XmlIO.ExportAttribute(doc, element, "SkillCastRangeGFXPath", SkillCastRangeGFXPath, false);
            XmlIO.ExportAttribute(doc, element, "SkillCastRangeScale", SkillCastRangeScale);

            // Conditions, blocks and event blocks are written as three consecutive groups. ReadXml
            // does not depend on this grouping but keeps the file ordered.
            foreach (SkillCondition cond in Conditions)
            {
                XmlElement TempElement = doc.CreateElement("SkillCondition");
                cond.WriteXml(doc, TempElement);
                element.AppendChild(TempElement);
            }

            foreach (SkillBlockData data in SkillBlockDatas)
            {
                XmlElement TempElement = doc.CreateElement("SkillBlockData");
                data.WriteXml(doc, TempElement);
                element.AppendChild(TempElement);
            }

            foreach (SkillEventBlock eb in SkillEventBlocks)
            {
                XmlElement TempElement = doc.CreateElement("SkillEventBlock");
                eb.WriteXml(doc, TempElement);
                element.AppendChild(TempElement);
            }
        }
        #endregion
    }
}
