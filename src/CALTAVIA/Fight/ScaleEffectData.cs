/*
 * Starts a timed scale effect on the caster whose data is a list of key frames, each a start time
 * and a scale. The binary read and write sort the frames with ScaleKeyFrame.Compare, but the XML
 * methods do not. After ReadXml the list therefore keeps document order until a binary write sorts
 * it. GFX and SFX play on the caster, and the effect has no receiver.
 */
#region using

using System.Collections.Generic;
using System.IO;
using System.Xml;

#endregion

namespace CALTAVIA.Fight
{
    /// <summary>
    /// 缩放效果 <see cref="ScaleKeyFrame"/>。
    /// </summary>
    public class ScaleEffectData : FxEffectData
    {
        /// <summary>
        /// Key frames, each built as (startTime, scale). Reads append to the existing list rather
        /// than replacing it.
        /// </summary>
        public List<ScaleKeyFrame> frames = new List<ScaleKeyFrame>();

        /// <summary>
        /// 构造函数。
        /// </summary>
        public ScaleEffectData() : base(EffectType.Scale)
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
                    // Effects of this type are dispersed on the caster first. Immediate data or a
                    // missing processor returns false.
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

            // Binary layout after the base fields is an Int32 count, then startTime and scale as
            // Singles for each frame.
            int num = reader.ReadInt32();
            for (int i = 0; i < num; ++i)
            {
                ScaleKeyFrame frame = new ScaleKeyFrame(reader.ReadSingle(), reader.ReadSingle());
                frames.Add(frame);
            }

            // Sorted after reading, so the list follows Compare order whatever order the data
            // held.
            frames.Sort(ScaleKeyFrame.Compare);
        }

        /// <summary>
        /// 写二进制数据。
        /// </summary>
        /// <param name="writer">二进制数据写入器。</param>
        public override void WriteBinary(BinaryWriter writer)
        {
            base.WriteBinary(writer);
            // Sorts the live list in place, so a binary write also reorders the frames held in
            // memory.
            frames.Sort(ScaleKeyFrame.Compare);
            writer.Write(frames.Count);

            for (int i = 0; i < frames.Count; ++i)
            {
                writer.Write(frames[i].startTime);
                writer.Write(frames[i].scale);
            }
        }

        /// <summary>
        /// 读XML数据。
        /// </summary>
        /// <param name="element">XML元素。</param>
        public override void ReadXml(XmlElement element)
        {
            base.ReadXml(element);

            // Frames come from ScaleKeyFrame children of ScaleKeyFrames. Missing StartTime or
            // Scale attributes read as 0, and a missing container adds nothing. Unlike ReadBinary,
            // no sort follows.
            XmlElement node = element["ScaleKeyFrames"];
            if (node != null)
            {
                foreach (XmlNode child in node.ChildNodes)
                {
                    if (child.Name == "ScaleKeyFrame")
                    {
                        XmlElement childElement = child as XmlElement;
                        float startTime = Unique.Xml.XmlIO.ImportSingleAttribute(childElement, "StartTime", 0f);
                        float scale = Unique.Xml.XmlIO.ImportSingleAttribute(childElement, "Scale", 0f);
                        frames.Add(new ScaleKeyFrame(startTime, scale));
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
            // Frames are written in their current list order, because this method does not sort.
            XmlElement node = doc.CreateElement("ScaleKeyFrames");
            foreach (ScaleKeyFrame frame in frames)
            {
                XmlElement child = doc.CreateElement("ScaleKeyFrame");
                Unique.Xml.XmlIO.ExportAttribute(doc, child, "StartTime", frame.startTime);
                Unique.Xml.XmlIO.ExportAttribute(doc, child, "Scale", frame.scale);
                node.AppendChild(child);
            }
            element.AppendChild(node);
        }
    }
}
