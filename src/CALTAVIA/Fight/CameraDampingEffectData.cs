/*
 * Describes a camera-damping effect on the skill caster. ProcessEffect and
 * ProcessDamageDampingEffect check the graphics switch, then hand this object to SkillUtil, which
 * reads its Factor, Amplitude, Frequency, Direction and Random values. The same fields are saved
 * and loaded through paired binary and XML methods, and each method lets the base class handle its
 * own part first.
 */
using System.IO;
using System.Xml;
using Unique.Xml;

namespace CALTAVIA.Fight
{
    public class CameraDampingEffectData : EffectData
    {
        /// <summary>
        /// These initial values hold only for objects built in code. ReadXml replaces Factor,
        /// Amplitude and Frequency with 0 when their attributes are absent.
        /// </summary>
        public float Factor = 16f;
        public float Amplitude = 0.2f;
        public float Frequency = 8f;
        public FFVector3 Direction = FFVector3.up;
        public bool Random = false;

        public CameraDampingEffectData()
            : base(EffectType.CameraDamping)
        {
        }

        public override bool OnlyUseCaster()
        {
            return true;
        }
        
        public override bool ProcessEffect(ISkill skill, ISkillCaster caster, ISkillReceiver receiver, bool watch)
        {
            // When skill post effects are switched off in the graphics settings, the effect
            // reports false and never reaches the camera.
            if (!DataRun.Instance.graphics.skillPostEffectSwitchOn)
                return false;

            // The second gate returns false when IsEffectEffective rejects the caster for the
            // camera_damping config entry.
            if (!IsEffectEffective(caster, Config.skilleffectconst.camera_damping))
            {
                return false;
            }

            return SkillUtil.CameraDamping(caster, skill, this);
        }

        /// <summary>
        /// This variant checks only the graphics switch, not IsEffectEffective, and passes key and
        /// cd unchanged to SkillUtil.CameraDampingAddition.
        /// </summary>
        public bool ProcessDamageDampingEffect(ISkillCaster caster, SkillData skill, int key, float cd)
        {
            if (!DataRun.Instance.graphics.skillPostEffectSwitchOn)
                return false;

            return SkillUtil.CameraDampingAddition(caster, skill, this, key, cd);
        }

        #region 序列化

        public override void ReadBinary(BinaryReader reader)
        {
            base.ReadBinary(reader);

            Factor = reader.ReadSingle();
            Amplitude = reader.ReadSingle();
            Frequency = reader.ReadSingle();

            // Direction is stored as three floats in x, y, z order, and WriteBinary writes them in
            // that same order, so both sides must change together.
            Direction = new FFVector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
            Random = reader.ReadBoolean();
        }

        public override void WriteBinary(BinaryWriter writer)
        {
            base.WriteBinary(writer);

            writer.Write(Factor);
            writer.Write(Amplitude);
            writer.Write(Frequency);

            writer.Write(Direction.x);
            writer.Write(Direction.y);
            writer.Write(Direction.z);
            writer.Write(Random);
        }

        public override void ReadXml(XmlElement element)
        {
            base.ReadXml(element);

            Factor = XmlIO.ImportSingleAttribute(element, "Factor", 0f);
            Amplitude = XmlIO.ImportSingleAttribute(element, "Amplitude", 0f);
            Frequency = XmlIO.ImportSingleAttribute(element, "Frequency", 0f);
            Direction = XmlIO.ImportVector3Attribute(element, "Direction");
            // The XML attribute is named RandomDamp, not Random, and WriteXml uses the same name.
            Random = XmlIO.ImportBooleanAttribute(element, "RandomDamp");
        }

        public override void WriteXml(XmlDocument doc, XmlElement element)
        {
            base.WriteXml(doc, element);

            XmlIO.ExportAttribute(doc, element, "Factor", Factor);
            XmlIO.ExportAttribute(doc, element, "Amplitude", Amplitude);
            XmlIO.ExportAttribute(doc, element, "Frequency", Frequency);
            XmlIO.ExportAttribute(doc, element, "Direction", Direction);
            XmlIO.ExportAttribute(doc, element, "RandomDamp", Random);
        }

        #endregion
    }
}
