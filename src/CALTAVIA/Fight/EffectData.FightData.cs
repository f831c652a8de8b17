/*
 * XML-serializable effect definitions. EffectFightData pairs an EffectBaseFightData with an
 * optional EffectExtraFightData subclass, and the base data's effect type decides which subclass,
 * if any, is built. On read, the BaseData element is parsed first, because CreateReadXml needs its
 * Type to construct the matching extra-data class for the ExtraData element. Each subclass reads
 * and writes its own attributes after calling the base class, and its write mirrors its read
 * attribute by attribute, so files round-trip. GetActualSkillData lets an effect compute with
 * another skill's data at the level the caster has learned for that skill.
 */
using System;
using System.Xml;
using Unique.Xml;
using FFFightServer;


namespace CALTAVIA.Fight
{
    // 效果额外数据
    public class BuffEffectFightData : EffectExtraFightData
    {
        public int Value;
        /// <summary>
        /// Like every field in these subclasses, it is assigned unconditionally in ReadXml, so the
        /// initializer only matters for objects built in code rather than read from XML.
        /// </summary>
        public float DamageRatio = 0f; // 伤害比例

        public override void ReadXml(XmlElement element)
        {
            base.ReadXml(element);

            Value = XmlIO.ImportInt32Attribute(element, "Value");

            DamageRatio = XmlIO.ImportSingleAttribute(element, "DamageRatio", 0);

        }

        public override void WriteXml(XmlDocument doc, XmlElement element)
        {
            base.WriteXml(doc, element);

            XmlIO.ExportAttribute(doc, element, "Value", Value);

            XmlIO.ExportAttribute(doc, element, "DamageRatio", DamageRatio);
        }
    }

    // 效果额外数据
    public class ChangeAttributeEffectFightData : EffectExtraFightData
    {
        /// <summary>
        /// Stored in XML as the enum's integer value, so renumbering RealAttributeType changes the
        /// meaning of existing files.
        /// </summary>
        public RealAttributeType Key;
        public bool Absolute = false;
        /// <summary>
        /// The 1f default applies only to instances created in code; ReadXml always overwrites it.
        /// </summary>
        public float Value = 1f;

        public override void ReadXml(XmlElement element)
        {
            base.ReadXml(element);

            Key = (RealAttributeType)XmlIO.ImportInt32Attribute(element, "Key");
            Absolute = XmlIO.ImportBooleanAttribute(element, "Absolute");
            Value = XmlIO.ImportSingleAttribute(element, "Value", 0);

        }

        public override void WriteXml(XmlDocument doc, XmlElement element)
        {
            base.WriteXml(doc, element);

            // Written as int to match the integer cast in ReadXml.
            XmlIO.ExportAttribute(doc, element, "Key", (int)Key);
            XmlIO.ExportAttribute(doc, element, "Absolute", Absolute);
            XmlIO.ExportAttribute(doc, element, "Value", Value);
        }
    }

    // 效果额外数据
    public class ChangeHPEffectFightData : EffectExtraFightData
    {
        public bool Absolute = true;
        public bool RelativeCurrent = false;
        public bool UseSkillDamage = false;
        public float Value = 1f;
        public bool UseCasterHP = false;    // 是否使用施法者生命值
        public bool RelativeLost = false;   // 是否使用目标损失生命值的比例
        /// <summary>
        /// Read and written last, after the two caster/lost-HP flags; the attribute order in
        /// WriteXml follows the field order.
        /// </summary>
        public float Weight = 1f;

        public override void ReadXml(XmlElement element)
        {
            base.ReadXml(element);

            Absolute = XmlIO.ImportBooleanAttribute(element, "Absolute");
            RelativeCurrent = XmlIO.ImportBooleanAttribute(element, "RelativeCurrent");
            UseSkillDamage = XmlIO.ImportBooleanAttribute(element, "UseSkillDamage");
            Value = XmlIO.ImportSingleAttribute(element, "Value", 0);

            UseCasterHP = XmlIO.ImportBooleanAttribute(element, "UseCasterHP");
            RelativeLost = XmlIO.ImportBooleanAttribute(element, "RelativeLost");
            Weight = XmlIO.ImportSingleAttribute(element, "Weight", 0);
        }

        public override void WriteXml(XmlDocument doc, XmlElement element)
        {
            base.WriteXml(doc, element);

            XmlIO.ExportAttribute(doc, element, "Absolute", Absolute);
            XmlIO.ExportAttribute(doc, element, "RelativeCurrent", RelativeCurrent);
            XmlIO.ExportAttribute(doc, element, "UseSkillDamage", UseSkillDamage);
            XmlIO.ExportAttribute(doc, element, "Value", Value);
            XmlIO.ExportAttribute(doc, element, "UseCasterHP", UseCasterHP);
            XmlIO.ExportAttribute(doc, element, "RelativeLost", RelativeLost);
            XmlIO.ExportAttribute(doc, element, "Weight", Weight);
        }
    }

    // 效果额外数据
    public class DamageEffectFightData : EffectExtraFightData
    {
        /// <summary>
        /// Defaults to 1 for objects built in code; ReadXml replaces it with whatever the
        /// DamageWeight attribute yields.
        /// </summary>
        public float DamageWeight = 1f;

        public override void ReadXml(XmlElement element)
        {
            base.ReadXml(element);

            DamageWeight = XmlIO.ImportSingleAttribute(element, "DamageWeight", 0);
        }

        public override void WriteXml(XmlDocument doc, XmlElement element)
        {
            base.WriteXml(doc, element);

            XmlIO.ExportAttribute(doc, element, "DamageWeight", DamageWeight);
        }
    }

    // 效果数据
    public class EffectFightData
    {
        /// <summary>
        /// Always replaced by a new instance in ReadXml, so a previous BaseData object is never
        /// mutated by a read.
        /// </summary>
        public EffectBaseFightData BaseData;
        /// <summary>
        /// Null when the effect type has no extra-data class in EffectExtraFightData.Create.
        /// </summary>
        public EffectExtraFightData ExtraData;

        /// <summary>
        /// Used before ReadXml, which fills both BaseData and ExtraData.
        /// </summary>
        public EffectFightData()
        {
        }

        public EffectFightData(EffectBaseFightData baseData, EffectExtraFightData extraData)
        {
            BaseData = baseData;
            ExtraData = extraData;
        }

        /// <summary>
        /// Expects child elements named BaseData and ExtraData, matching what WriteXml appends.
        /// </summary>
        public void ReadXml(XmlElement element)
        {
            BaseData = new EffectBaseFightData();

            XmlElement baseDataElement = element["BaseData"];

            BaseData.ReadXml(baseDataElement);

            // BaseData must be read before this point, because its Type selects the extra-data
            // class.
            XmlElement extraDataElement = element["ExtraData"];

            // ExtraData is null for effect types with no extra data class; WriteXml then writes
            // an empty ExtraData element.
            ExtraData = EffectExtraFightData.CreateReadXml(extraDataElement, BaseData.Type);
        }

        /// <summary>
        /// Always appends both children, BaseData then ExtraData, so ReadXml can find an ExtraData
        /// element even when there is no extra data.
        /// </summary>
        public virtual void WriteXml(XmlDocument doc, XmlElement element)
        {
            var baseDataElement = doc.CreateElement("BaseData");

            BaseData.WriteXml(doc, baseDataElement);

            element.AppendChild(baseDataElement);

            var extraDataElement = doc.CreateElement("ExtraData");

            // A null ExtraData leaves the element empty; reading it back for such a type again
            // yields null.
            if (ExtraData != null)
            {
                ExtraData.WriteXml(doc, extraDataElement);
            }

            element.AppendChild(extraDataElement);
        }
    }

    // 效果基础数据
    public class EffectBaseFightData
    {
        /// <summary>
        /// Copied into the record by FightRecordMan as the effect's identifier for validation
        /// entries.
        /// </summary>
        public int ID = 0;
        public EffectType Type; // 效果类型
        public int MaxExecutionCount = 0; // 最大执行次数，0直接生效

        /// <summary>
        /// Checked by GetActualSkillData; OtherSkillId is ignored while this is false.
        /// </summary>
        public bool UseOtherSkillAttribute; // 是否使用其他的技能数值计算
        public int OtherSkillId; // 计算使用的技能Id（若没有使用buff效果作为中介）

        public bool CombineSkillAttribute; // 是否增加自身的技能数值

        public EffectBaseFightData()
        {
        }

        public EffectBaseFightData(EffectType type)
            : this()
        {
            Type = type;
        }

        public void ReadXml(XmlElement element)
        {
            ID = XmlIO.ImportInt32Attribute(element, "ID");
            // Stored as an integer; the cast does not check that the value is a defined
            // EffectType.
            Type = (EffectType)XmlIO.ImportInt32Attribute(element, "Type");
            MaxExecutionCount = XmlIO.ImportInt32Attribute(element, "MaxExecutionCount");

            UseOtherSkillAttribute = XmlIO.ImportBooleanAttribute(element, "UseOtherSkillAttribute");
            OtherSkillId = XmlIO.ImportInt32Attribute(element, "OtherSkillId");
            CombineSkillAttribute = XmlIO.ImportBooleanAttribute(element, "CombineSkillAttribute");
        }

        public virtual void WriteXml(XmlDocument doc, XmlElement element)
        {
            XmlIO.ExportAttribute(doc, element, "ID", ID);
            XmlIO.ExportAttribute(doc, element, "Type", (int)Type);
            XmlIO.ExportAttribute(doc, element, "MaxExecutionCount", MaxExecutionCount);

            XmlIO.ExportAttribute(doc, element, "UseOtherSkillAttribute", UseOtherSkillAttribute);
            XmlIO.ExportAttribute(doc, element, "OtherSkillId", OtherSkillId);
            XmlIO.ExportAttribute(doc, element, "CombineSkillAttribute", CombineSkillAttribute);
        }

        /// <summary>
        /// Returns another skill's data only when UseOtherSkillAttribute is set, OtherSkillId is
        /// positive and a lookup succeeds; otherwise it returns skillData unchanged. Example:
        /// skillData at level 3, OtherSkillId 500, and caster.skillMap[500] is 5, so skill 500 is
        /// looked up at level 5; without the map entry it would be looked up at level 3.
        /// </summary>
        public ISkillData GetActualSkillData(ServerCharacter caster, ISkillData skillData)
        {
            if (UseOtherSkillAttribute)
            {
                if (OtherSkillId > 0)
                {
                    // 查找是否学习了该技能
                    int level = skillData.GetLevel();
                    if (caster != null && caster.skillMap != null && caster.skillMap.ContainsKey(OtherSkillId))
                    {
                        level = caster.skillMap[OtherSkillId];
                    }

                    // Active skill data is tried first and passive skill data only when that
                    // returns null.
                    ISkillData otherSkillData = SkillDataManager.Instance.GetSkillData(OtherSkillId, level);
                    if (otherSkillData == null)
                    {
                        otherSkillData = SkillDataManager.Instance.GetPassiveSkillData(OtherSkillId, level);
                    }

                    if (otherSkillData != null)
                    {
                        return otherSkillData;
                    }
                }
            }

            return skillData;
        }
    }

    // 效果额外数据
    public class EffectExtraFightData
    {
        /// <summary>
        /// For types with no subclass the element is not read at all and null is returned.
        /// </summary>
        public static EffectExtraFightData CreateReadXml(XmlElement element, EffectType effectType)
        {
            var obj = Create(effectType);
            if (obj != null)
            {
                obj.ReadXml(element);
            }

            return obj;
        }

        // 创建具体效果数据资源
        static EffectExtraFightData Create(EffectType effectType)
        {
            // Only these four effect types get extra data; a new subclass needs a case here, or
            // its attributes are skipped on read and an empty ExtraData element is written.
            switch (effectType)
            {
                case EffectType.Damage:
                    return new DamageEffectFightData();
                case EffectType.Buff:
                    return new BuffEffectFightData();
                case EffectType.ChangeAttribute:
                    return new ChangeAttributeEffectFightData();
                case EffectType.ChangeHP:
                    return new ChangeHPEffectFightData();
            }

            return null;
        }


        /// <summary>
        /// Reads nothing; subclasses call it first and then read their own attributes.
        /// </summary>
        public virtual void ReadXml(XmlElement element)
        {

        }

        public virtual void WriteXml(XmlDocument doc, XmlElement element)
        {

        }

        /// <summary>
        /// No-op default; none of the four subclasses above override it.
        /// </summary>
        public virtual void ProcessEffect(ServerCharacter caster, ServerCharacter receiver, ISkillData skillData, EffectBaseFightData baseFightData)
        {
        }
    }
}
