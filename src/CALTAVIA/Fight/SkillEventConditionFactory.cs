/*
 * Builds skill event conditions from a type tag, read either from a binary stream or from an XML
 * element's SkillEventConditionType attribute, and then lets the new object read its remaining
 * fields. Create maps each known type to its subclass.
 */
using System.IO;
using System.Xml;
using Unique.Xml;

namespace CALTAVIA.Fight
{
    public class SkillEventConditionFactory
    {
        public static SkillEventCondition CreateReadBinary(BinaryReader reader)
        {
            var skillConditionType = (SkillEventConditionType)reader.ReadInt32();
            var node = Create(skillConditionType);
            // An unknown type yields null, and the reader is then left just after the type value
            // with the condition's fields still unread.
            if (node != null)
            {
                node.ReadBinary(reader);
            }
            return node;
        }

        public static SkillEventCondition CreateReadXml(XmlElement element)
        {
            var skillConditionType = (SkillEventConditionType)XmlIO.ImportInt32Attribute(element, "SkillEventConditionType");
            var node = Create(skillConditionType);
            if (node != null)
            {
                node.ReadXml(element);
            }
            return node;
        }

        public static SkillEventCondition Create(SkillEventConditionType skillConditionType)
        {
            switch (skillConditionType)
            {
                case SkillEventConditionType.Hit:
                    return new HitSkillEventCondition();
                case SkillEventConditionType.Critical:
                    return new CriticalSkillEventCondition();
                case SkillEventConditionType.Block:
                    return new BlockSkillEventCondition();
                case SkillEventConditionType.Attribute:
                    return new AttributeSkillEventCondition();
                case SkillEventConditionType.Buff:
                    return new BuffSkillEventCondition();
                // Any type without a case here, including unknown integers cast to the enum, gives
                // null, so callers must check the result.
                default:
                    return null;
            }
        }
    }
}
