/*
 * Starts a caster-side colour effect that carries one FFColor, but only while the graphics setting
 * skillPostEffectSwitchOn is on. The effect is built with no receiver, and its GFX and SFX play on
 * the caster. The colour is stored as four floats in binary and as a single FFColor attribute in
 * XML.
 */
#region using

using System.IO;
using System.Xml;

#endregion

namespace CALTAVIA.Fight
{
    /// <summary>
    /// 负片效果。
    /// </summary>
    public class NegativeColorEffectData : FxEffectData
    {
        /// <summary>
        /// Colour carried by the effect. Both ReadBinary and WriteBinary use the order r, g, b, a.
        /// </summary>
        public FFColor color;
        /// <summary>
        /// 构造函数。
        /// </summary>
        public NegativeColorEffectData() : base(EffectType.NegativeColor)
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
            // With the switch off, nothing is created and the method returns false, whatever the
            // data holds.
            if (!Singleton<DataRun>.Instance.graphics.skillPostEffectSwitchOn)
                return false;
            EffectProcessor effectProcessor = caster.GetEffectProcessor();
            if (effectProcessor != null)
            {
                // Only the non-immediate path does anything. Immediate data, or a caster without a
                // processor, returns false.
                if (!IsImmediately)
                {
                    // Effects of this same type are dispersed on the caster before the new one is
                    // created and started. If this call came after StartEffect, it could match the
                    // new effect too, since that effect has the same type.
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
            // Reads four Single values in r, g, b, a order to match WriteBinary, so a change to
            // one side must be mirrored in the other.
            color = new FFColor(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
        }

        /// <summary>
        /// 写二进制数据。
        /// </summary>
        /// <param name="writer">二进制数据写入器。</param>
        public override void WriteBinary(BinaryWriter writer)
        {
            base.WriteBinary(writer);
            writer.Write(color.r);
            writer.Write(color.g);
            writer.Write(color.b);
            writer.Write(color.a);
        }

        /// <summary>
        /// 读XML数据。
        /// </summary>
        /// <param name="element">XML元素。</param>
        public override void ReadXml(XmlElement element)
        {
            base.ReadXml(element);
            // The colour is read from the single FFColor attribute by XmlIO.ImportColorAttribute.
            color = Unique.Xml.XmlIO.ImportColorAttribute(element, "FFColor");
        }

        /// <summary>
        /// 写XML数据。
        /// </summary>
        /// <param name="doc">XML文档。</param>
        /// <param name="element">XML元素。</param>
        public override void WriteXml(XmlDocument doc, XmlElement element)
        {
            base.WriteXml(doc, element);
            Unique.Xml.XmlIO.ExportAttribute(doc, element, "FFColor", color);
        }
    }
}
