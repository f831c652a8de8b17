/*
 * Defines a skill event condition that matches only hit events and carries a HitCount. HitCount is
 * stored after the base Id and Name in both the binary and XML forms, and the factory reads the
 * type tag before these readers run.
 */
namespace CALTAVIA.Fight
{
    public class HitSkillEventCondition : SkillEventCondition
    {
        public int HitCount = 0;

        public HitSkillEventCondition() : base(SkillEventConditionType.Hit)
        {
        }

        /// <summary>
        /// The result depends on the event type alone: Hit gives true and every other type gives
        /// false, while caster, receiver, data and HitCount play no part.
        /// </summary>
        public override bool Check(SkillEventConditionType skillEventConditionType, ISkillCaster caster, ISkillReceiver receiver, EffectData data)
        {
            if (skillEventConditionType == SkillEventConditionType.Hit)
            {
                return true;
            }
            return false;
        }

        public override void ReadBinary(System.IO.BinaryReader reader)
        {
            base.ReadBinary(reader);
            HitCount = reader.ReadInt32();
        }

        public override void WriteBinary(System.IO.BinaryWriter writer)
        {
            base.WriteBinary(writer);
            writer.Write(HitCount);
        }

        public override void ReadXml(System.Xml.XmlElement element)
        {
            base.ReadXml(element);
            HitCount = Unique.Xml.XmlIO.ImportInt32Attribute(element, "HitCount");
        }

        public override void WriteXml(System.Xml.XmlDocument doc, System.Xml.XmlElement element)
        {
            base.WriteXml(doc, element);
            Unique.Xml.XmlIO.ExportAttribute(doc, element, "HitCount", HitCount);
        }
    }
}
