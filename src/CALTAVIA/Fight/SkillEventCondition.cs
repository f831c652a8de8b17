/*
 * Base skill event condition that holds a type tag, an Id and a Name, matches every event by
 * default, and reads or writes itself as binary or as XML attributes. The writers emit the type
 * tag first, but the readers start at Id because the factory consumes the tag to choose the
 * subclass. Subclasses call the base reader or writer before handling their own fields, so the
 * layout stays type, Id, Name, then the subclass's extra fields.
 */
namespace CALTAVIA.Fight
{
    public class SkillEventCondition : System.ICloneable
    {
        public SkillEventConditionType Type;
        public int Id;
        public string Name;

        public SkillEventCondition(SkillEventConditionType type)
        {
            Type = type;
        }

        public virtual bool Check(SkillEventConditionType skillEventConditionType,
            ISkillCaster caster, ISkillReceiver receiver, EffectData data)
        {
            return true;
        }

        /// <summary>
        /// Orders conditions by ascending Id for use as a comparison delegate; for example, Ids 3
        /// and 7 give -4, so x sorts first.
        /// </summary>
        public static int Compare(SkillEventCondition x, SkillEventCondition y)
        {
            return x.Id - y.Id;
        }

        public virtual object Clone()
        {
            var node = (SkillEventCondition)MemberwiseClone();
            return node;
        }

        public virtual void ReadBinary(System.IO.BinaryReader reader)
        {
            Id = reader.ReadInt32();
            Name = reader.ReadString();
        }

        public virtual void WriteBinary(System.IO.BinaryWriter writer)
        {
            writer.Write((int)Type);
            writer.Write(Id);
            writer.Write(Name);
        }

        public virtual void ReadXml(System.Xml.XmlElement element)
        {
            Id = Unique.Xml.XmlIO.ImportInt32Attribute(element, "ID");
            Name = Unique.Xml.XmlIO.ImportStringAttribute(element, "Name");
        }

        public virtual void WriteXml(System.Xml.XmlDocument doc, System.Xml.XmlElement element)
        {
            Unique.Xml.XmlIO.ExportAttribute(doc, element, "SkillEventConditionType", (int)Type);
            Unique.Xml.XmlIO.ExportAttribute(doc, element, "ID", Id);
            Unique.Xml.XmlIO.ExportAttribute(doc, element, "Name", Name, false);
        }
    }
}
