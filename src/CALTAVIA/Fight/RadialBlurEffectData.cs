/*
 * Starts a radial blur effect on the caster, gated by the graphics switch skillPostEffectSwitchOn
 * and by the radial_blur config check. The data is a blur centre plus key frames, each a start
 * time and an amount. Every read and write sorts the key frames with RadialBlurKeyFrame.Compare,
 * so the list in memory and both stored formats stay in that order.
 */
#region using

using System.Collections.Generic;
using System.IO;
using System.Xml;

#endregion

namespace CALTAVIA.Fight
{
    /// <summary>
    /// 径向模糊效果。
    /// </summary>
    public class RadialBlurEffectData : FxEffectData
    {
        /// <summary>
        /// 径向模糊的中心。
        /// </summary>
        public FFVector2 Center = new FFVector2(0.5f, 0.5f);

        /// <summary>
        /// Key frames, each built from (startTime, amount). Reads append to whatever the list
        /// already holds.
        /// </summary>
        public List<RadialBlurKeyFrame> frames = new List<RadialBlurKeyFrame>();

        /// <summary>
        /// 构造函数。
        /// </summary>
        public RadialBlurEffectData() : base(EffectType.RadialBlur)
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
            // Both gates must pass. With the graphics switch off or the config check failing,
            // nothing is created and false is returned.
            if (!Singleton<DataRun>.Instance.graphics.skillPostEffectSwitchOn)
                return false;
            if (!IsEffectEffective(caster, Config.skilleffectconst.radial_blur))
            {
                return false;
            }
            EffectProcessor effectProcessor = caster.GetEffectProcessor();
            if (effectProcessor != null)
            {
                if (!IsImmediately)
                {
                    // Effects of this type are dispersed on the caster first, then the new effect
                    // is created with no receiver and started. Immediate data or a missing
                    // processor returns false.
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

            // Binary layout after the base fields: Center x and y as Singles, an Int32 count, then
            // startTime and amount as Singles for each frame, in the order the constructor takes
            // them.
            Center = new FFVector2(reader.ReadSingle(), reader.ReadSingle());
            int num = reader.ReadInt32();
            for (int i = 0; i < num; ++i)
            {
                RadialBlurKeyFrame frame = new RadialBlurKeyFrame(reader.ReadSingle(), reader.ReadSingle());
                frames.Add(frame);
            }

            // Sorting after the read puts the frames in Compare order even when the stored data
            // was not in that order.
            frames.Sort(RadialBlurKeyFrame.Compare);
        }

        /// <summary>
        /// 写二进制数据。
        /// </summary>
        /// <param name="writer">二进制数据写入器。</param>
        public override void WriteBinary(BinaryWriter writer)
        {
            base.WriteBinary(writer);

            writer.Write(Center.x);
            writer.Write(Center.y);
            // Sorts the live list in place before writing, so writing also reorders the frames
            // held in memory.
            frames.Sort(RadialBlurKeyFrame.Compare);
            writer.Write(frames.Count);
            for (int i = 0; i < frames.Count; ++i)
            {
                writer.Write(frames[i].startTime);
                writer.Write(frames[i].amount);
            }
        }

        /// <summary>
        /// 读XML数据。
        /// </summary>
        /// <param name="element">XML元素。</param>
        public override void ReadXml(XmlElement element)
        {
            base.ReadXml(element);

            // Center comes from the Center attribute. Frames come from RadialBlurKeyFrame children
            // of RadialBlurKeyFrames, and StartTime and Amount fall back to 0 when absent.
            Center = Unique.Xml.XmlIO.ImportVector2Attribute(element, "Center");
            XmlElement node = element["RadialBlurKeyFrames"];
            if (node != null)
            {
                foreach (XmlNode child in node.ChildNodes)
                {
                    // Children with any other name are skipped, and a missing container element
                    // adds no frames.
                    if (child.Name == "RadialBlurKeyFrame")
                    {
                        XmlElement childElement = child as XmlElement;
                        float startTime = Unique.Xml.XmlIO.ImportSingleAttribute(childElement, "StartTime", 0f);
                        float amount = Unique.Xml.XmlIO.ImportSingleAttribute(childElement, "Amount", 0f);
                        frames.Add(new RadialBlurKeyFrame(startTime, amount));
                    }
                }
            }

            frames.Sort(RadialBlurKeyFrame.Compare);
        }

        /// <summary>
        /// 写XML数据。
        /// </summary>
        /// <param name="doc">XML文档。</param>
        /// <param name="element">XML元素。</param>
        public override void WriteXml(XmlDocument doc, XmlElement element)
        {
            base.WriteXml(doc, element);

            Unique.Xml.XmlIO.ExportAttribute(doc, element, "Center", Center);
            // Sorted in place here as well, so XML output follows the same order as the binary
            // output.
            frames.Sort(RadialBlurKeyFrame.Compare);
            XmlElement node = doc.CreateElement("RadialBlurKeyFrames");
            foreach (RadialBlurKeyFrame frame in frames)
            {
                XmlElement child = doc.CreateElement("RadialBlurKeyFrame");
                Unique.Xml.XmlIO.ExportAttribute(doc, child, "StartTime", frame.startTime);
                Unique.Xml.XmlIO.ExportAttribute(doc, child, "Amount", frame.amount);
                node.AppendChild(child);
            }
            element.AppendChild(node);
        }
    }
}
