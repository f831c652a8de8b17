/*
 * Starts a timed rotation effect on the caster, with no receiver and with GFX and SFX played on
 * the caster. The only data beyond the base fields is Angle, stored as a Single in binary and as
 * an Angle attribute in XML.
 */
#region using

using System.IO;
using System.Xml;
using Unique.Xml;

#endregion

namespace CALTAVIA.Fight
{
    /// <summary>
    /// 旋转效果。
    /// </summary>
    public class RotateEffectData : FxEffectData
    {
        /// <summary>
        /// Rotation amount carried by the data. ReadXml yields 0 when the attribute is missing, the
        /// same as the initial value.
        /// </summary>
        public float Angle = 0;

        /// <summary>
        /// 构造函数。
        /// </summary>
        public RotateEffectData() : base(EffectType.Rotate)
        {
        }

        public override bool OnlyUseCaster()
        {
            return true;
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
            EffectProcessor effectProcessor = caster.GetEffectProcessor();
            if (effectProcessor != null)
            {
                if (!IsImmediately)
                {
                    // Effects of this type are dispersed on the caster before the new one is
                    // created and started. Immediate data or a missing processor returns false.
                    effectProcessor.DisperseEffects(EffectType);
                    Effect effect = EffectFactory.Create(this, skill, caster, null, true) as Effect;
                    effect.EffectGFX = caster.PlayGFXSFX(
                            GFXPath,
                            GFXTime,
                            GFXTimeToDisapper,
                            GFXAttachBone,
                            SFXPath);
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
            // Read right after the base fields, matching the order WriteBinary uses.
            Angle = reader.ReadSingle();
        }

        /// <summary>
        /// 写二进制数据。
        /// </summary>
        /// <param name="writer">二进制数据写入器。</param>
        public override void WriteBinary(BinaryWriter writer)
        {
            base.WriteBinary(writer);
            writer.Write(Angle);
        }

        /// <summary>
        /// 读XML数据。
        /// </summary>
        /// <param name="element">XML元素。</param>
        public override void ReadXml(XmlElement element)
        {
            base.ReadXml(element);
            // Passing 0 as the fallback makes a missing Angle attribute read as 0.
            Angle = XmlIO.ImportSingleAttribute(element, "Angle", 0f);
        }

        /// <summary>
        /// 写XML数据。
        /// </summary>
        /// <param name="doc">XML文档。</param>
        /// <param name="element">XML元素。</param>
        public override void WriteXml(XmlDocument doc, XmlElement element)
        {
            base.WriteXml(doc, element);
            XmlIO.ExportAttribute(doc, element, "Angle", Angle);
        }
    }
}
