/*
 * Serializes an element condition pair as a presence flag, a 32-bit count and a hero element
 * stored as its integer value.
 */
using System.IO;
namespace CALTAVIA.Generated
{
    public class ElementConditionPairSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return ElementConditionPairSerializer.Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            ElementConditionPairSerializer.Write(writer, (ElementConditionPair)o);
        }
        public static ElementConditionPair Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ElementConditionPair m = new ElementConditionPair();
            m.count = o.ReadInt32();
            // The element integer is cast to HeroElement without a range check, so unrecognised
            // numbers are kept as raw enum values.
            m.element = (HeroElement)o.ReadInt32();
            return m;
        }
        public static void Write(BinaryWriter o, ElementConditionPair d)
        {
            o.Write(d != null);
            if (d == null) return;
            // The count is written before the element, matching the read order.
            o.Write(d.count);
            o.Write((int)d.element);
        }
    }
}
