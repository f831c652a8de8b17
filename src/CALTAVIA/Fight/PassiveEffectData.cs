/*
 * Gives the receiver the passive skill named by PassiveSkillID, either at once or through a timed
 * effect. Only receivers that are Character objects are affected; for any other receiver the
 * method returns false. The ID is the only data beyond the base fields, stored as an Int32 in
 * binary and as a PassiveSkillID attribute in XML.
 */
#region using

using System.IO;
using System.Xml;
using Client.Character;
using Unique.Xml;

#endregion

namespace CALTAVIA.Fight
{
    /// <summary>
    /// 被动效果，变成active阶段。
    /// </summary>
    public class PassiveEffectData : FxEffectData
    {
        /// <summary>
        /// ID handed to CreatePassiveSkill or carried by the timed effect. It stays 0 until read
        /// from data.
        /// </summary>
        public int PassiveSkillID = 0;

        /// <summary>
        /// 构造函数。
        /// </summary>
        public PassiveEffectData() : base(EffectType.Passive)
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
            Character character = receiver as Character;
            if (character != null)
            {
                // Immediate data creates the passive skill on the character straight away, and no
                // effect, GFX or SFX is started.
                if (IsImmediately)
                {
                    character.CreatePassiveSkill(PassiveSkillID);
                    return true;
                }
                else
                {
                    // Otherwise an effect is created for this receiver and started on the
                    // character's processor, with GFX and SFX played on the receiver. No earlier
                    // effects are dispersed first, and a missing processor returns false.
                    EffectProcessor effectProcessor = character.GetEffectProcessor();
                    if (effectProcessor != null)
                    {
                        Effect effect = EffectFactory.Create(this, skill, caster, receiver, true) as Effect;
                        effect.EffectGFX = receiver.PlayGFXSFX(
                                GFXPath,
                                GFXTime,
                                GFXTimeToDisapper,
                                GFXAttachBone,
                                SFXPath);
                        effectProcessor.StartEffect(effect);
                        return true;
                    }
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
            // Read right after the base fields, in the same order WriteBinary writes them.
            PassiveSkillID = reader.ReadInt32();
        }

        /// <summary>
        /// 写二进制数据。
        /// </summary>
        /// <param name="writer">二进制数据写入器。</param>
        public override void WriteBinary(BinaryWriter writer)
        {
            base.WriteBinary(writer);
            writer.Write(PassiveSkillID);
        }

        /// <summary>
        /// 读XML数据。
        /// </summary>
        /// <param name="element">XML元素。</param>
        public override void ReadXml(XmlElement element)
        {
            base.ReadXml(element);
            PassiveSkillID = XmlIO.ImportInt32Attribute(element, "PassiveSkillID");
        }

        /// <summary>
        /// 写XML数据。
        /// </summary>
        /// <param name="doc">XML文档。</param>
        /// <param name="element">XML元素。</param>
        public override void WriteXml(XmlDocument doc, XmlElement element)
        {
            base.WriteXml(doc, element);
            XmlIO.ExportAttribute(doc, element, "PassiveSkillID", PassiveSkillID);
        }
    }
}
