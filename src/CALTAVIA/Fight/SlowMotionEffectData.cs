/*
 * Defines a slow-motion fight effect: a list of keyframes, each a start time and a scale, that it
 * loads and saves in binary and XML form. It applies only to the caster, clearing that caster's
 * effects of the same type and starting a new one with its visuals and sound. Both binary reading
 * and binary writing sort keyframes with SlowMotionKeyFrame.Compare, but XML reading keeps
 * document order.
 */
using System.Xml;
using System.IO;
using System.Collections.Generic;

using Unique.Xml;
using LitJson;

namespace CALTAVIA.Fight
{
    public class SlowMotionEffectData : FxEffectData
    {
        public List<SlowMotionKeyFrame> frames = new List<SlowMotionKeyFrame>();

        public SlowMotionEffectData() : base(EffectType.SlowMotion)
        {
        }

        public override bool OnlyUseCaster()
        {
            return true;
        }

        public override bool ProcessEffect(ISkill skill, ISkillCaster caster, ISkillReceiver receiver, bool watch)
        {
            // Stops early when the caster may not receive this effect, before the processor is
            // touched.
            if (!IsEffectEffective(caster, Config.skilleffectconst.slow_motion))
            {
                return false;
            }

            EffectProcessor processor = caster.GetEffectProcessor();
            if (processor != null)
            {
                // An immediate slow-motion effect is refused here and returns false without
                // clearing anything.
                if (IsImmediately)
                {
                    return false;
                }                

                // Clears effects of this same type from the caster's processor before the new one
                // starts.
                processor.DisperseEffects(EffectType);

                // The receiver is passed as null because the effect targets only the caster.
                Effect effect = EffectFactory.Create(this, skill, caster, null, true) as Effect;
                effect.EffectGFX = caster.PlayGFXSFX(GFXPath, GFXTime, GFXTimeToDisapper, GFXAttachBone, SFXPath);
                processor.StartEffect(effect);
                return true;
            }
            return false;
        }

        public override void ReadBinary(BinaryReader reader)
        {
            base.ReadBinary(reader);
            // The count prefix is followed by pairs of singles, start time first and then scale,
            // matching WriteBinary. Frames are appended, so reading into a populated object adds
            // to its existing list.
            int num = reader.ReadInt32();
            int i = 0;
            while (i < num)
            {
                SlowMotionKeyFrame skf = new SlowMotionKeyFrame(reader.ReadSingle(), reader.ReadSingle());
                frames.Add(skf);
                i++;
            }

            frames.Sort(SlowMotionKeyFrame.Compare);
        }

        public override void WriteBinary(BinaryWriter writer)
        {
            base.WriteBinary(writer);
            // Sorts the list in place, so writing also reorders this object's frames.
            frames.Sort(SlowMotionKeyFrame.Compare);
            writer.Write(frames.Count);
            for (int i = 0; i < frames.Count; ++i)
            {
                writer.Write(frames[i].startTime);
                writer.Write(frames[i].scale);
            }
        }

        public override void ReadXml(XmlElement element)
        {
            base.ReadXml(element);
            XmlElement attributesElement = element["SlowMotionKeyFrames"];
            if (attributesElement != null)
            {
                foreach (XmlNode child in attributesElement.ChildNodes)
                {
                    if (child.Name == "SlowMotionKeyFrame")
                    {
                        XmlElement attributeElement = child as XmlElement;
                        // A missing StartTime or Scale attribute falls back to 0.
                        float startTime = XmlIO.ImportSingleAttribute(attributeElement, "StartTime", 0);
                        float scale = XmlIO.ImportSingleAttribute(attributeElement, "Scale", 0);
                        frames.Add(new SlowMotionKeyFrame(startTime, scale));
                    }
                }
            }
        }
        
        public override void WriteXml(XmlDocument doc, XmlElement element)
        {
            base.WriteXml(doc, element);
            // The container element is written even when there are no frames.
            XmlElement attributesElement = doc.CreateElement("SlowMotionKeyFrames");
            foreach (SlowMotionKeyFrame skf in frames)
            {
                XmlElement attributeElement = doc.CreateElement("SlowMotionKeyFrame");
                XmlIO.ExportAttribute(doc, attributeElement, "StartTime", skf.startTime);
                XmlIO.ExportAttribute(doc, attributeElement, "Scale", skf.scale);
                attributesElement.AppendChild(attributeElement);
            }
            
            element.AppendChild(attributesElement);
        }
    }
}
