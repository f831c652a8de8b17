/*
 * Starts a timed effect on the receiver that carries a list of effect types. The list is stored as
 * Int32 values in binary and as EffectType child elements with integer text in XML; ProcessEffect
 * itself does not read it. Only non-immediate data, with a receiver that has a processor, produces
 * an effect.
 */
#region using

using System.Collections.Generic;
using System.IO;
using System.Xml;
using Unique.Xml;

#endregion

namespace CALTAVIA.Fight
{
    /// <summary>
    /// 抗性效果 <see cref="Skill"/>。
    /// </summary>
    public class ResistanceEffectData : FxEffectData
    {
        /// <summary>
        /// Effect types held by this data, kept in list order. Duplicates are kept as given.
        /// </summary>
        public List<EffectType> EffectTypes = new List<EffectType>();

        /// <summary>
        /// 构造函数。
        /// </summary>
        public ResistanceEffectData() : base(EffectType.Resistance)
        {
        }

        /// <summary>
        /// 处理效果。此方法主要用于立即依赖于目标的效果。
        /// 比如伤害效果：立即伤害效果的针对单个目标；不立即伤害效果有些针对单个目标，有些针对一个范围内的目标。
        /// </summary>
        /// <param name="skill">技能。</param>
        /// <param name="caster">施法者。</param>
        /// <param name="receiver">接受者。</param>
        /// <param name="watch">是否为观看录像。</param>
        public override bool ProcessEffect(ISkill skill, ISkillCaster caster, ISkillReceiver receiver, bool watch)
        {
            if (!IsImmediately)
            {
                // No effects are dispersed before the new one starts. Immediate data or a missing
                // processor returns false.
                EffectProcessor effectProcessor = receiver.GetEffectProcessor();
                if (effectProcessor != null)
                {
                    Effect effect = EffectFactory.Create(this, skill, caster, receiver, true) as Effect;
                    // The SFX path comes from the created effect's Data rather than from this
                    // instance's SFXPath field.
                    effect.EffectGFX = receiver.PlayGFXSFX(
                            GFXPath,
                            GFXTime,
                            GFXTimeToDisapper,
                            GFXAttachBone,
                            effect.Data.SFXPath);
                    effectProcessor.StartEffect(effect);
                    return true;
                }
            }
            return false;
        }
        
        /// <summary>
        /// 读二进制数据。
        /// </summary>
        /// <param name="reader">二进制数据读入器。</param>
        public override void ReadBinary(BinaryReader reader)
        {
            base.ReadBinary(reader);
            int num = reader.ReadInt32();
            for (int i = 0; i < num; ++i)
            {
                // Each value is cast from Int32 with no range check, so a number with no named
                // EffectType still ends up in the list. Reads append to the existing list.
                EffectTypes.Add((EffectType)reader.ReadInt32());
            }
        }

        /// <summary>
        /// 写二进制数据。
        /// </summary>
        /// <param name="writer">二进制数据写入器。</param>
        public override void WriteBinary(BinaryWriter writer)
        {
            base.WriteBinary(writer);
            writer.Write(EffectTypes.Count);
            foreach (EffectType type in EffectTypes)
            {
                writer.Write((int)type);
            }
        }

        /// <summary>
        /// 读XML数据。
        /// </summary>
        /// <param name="element">XML元素。</param>
        public override void ReadXml(XmlElement element)
        {
            base.ReadXml(element);

            XmlElement effectTypesElement = element["EffectTypes"];
            if (effectTypesElement != null)
            {
                foreach (XmlNode child in effectTypesElement.ChildNodes)
                {
                    if (child.Name == "EffectType")
                    {
                        // The inner text must parse as an integer, and int.Parse throws on empty
                        // or non-numeric text. Example: the text 5 becomes (EffectType)5.
                        EffectTypes.Add((EffectType)int.Parse((child as XmlElement).InnerText));
                    }
                }
            }
        }

        /// <summary>
        /// 写XML数据。
        /// </summary>
        /// <param name="doc">XML文档。</param>
        /// <param name="element">XML元素。</param>
        public override void WriteXml(XmlDocument doc, XmlElement element)
        {
            base.WriteXml(doc, element);
            XmlElement effectTypesElement = doc.CreateElement("EffectTypes");
            foreach (EffectType effectType in EffectTypes)
            {
                XmlElement child = doc.CreateElement("EffectType");
                // Written as the enum's integer value, which is the form ReadXml parses.
                child.InnerText = ((int)effectType).ToString();
                effectTypesElement.AppendChild(child);
            }
            element.AppendChild(effectTypesElement);
        }
    }
}
