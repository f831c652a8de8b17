/*
 * Encodes a LANRAREL ProtocolComplexType, which can contain three more ProtocolComplexType values:
 * a list element type and a map key and value type. Both methods recurse into themselves for each
 * of these, and each nested value carries its own presence byte. For example, a list type writes
 * true, then a full element-type record, then false and false for the unused map slots, then
 * marshal and type. Write follows every reference, so the object graph must be a tree; a type that
 * refers back to itself would recurse until the stack overflows.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ProtocolComplexTypeSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }

        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (LANRAREL.Common.ProtocolComplexType)o);
        }

        public static LANRAREL.Common.ProtocolComplexType Read(BinaryReader o)
        {
            bool isNotNull = o.ReadBoolean();
            if (!isNotNull)
                return null;

            // Filled depth-first. Each recursive call reads a whole nested record, including its
            // own nested types, before the next field is read.
            LANRAREL.Common.ProtocolComplexType d = new LANRAREL.Common.ProtocolComplexType();
            d.list_elem_type = ProtocolComplexTypeSerializer.Read(o);
            d.map_key_type = ProtocolComplexTypeSerializer.Read(o);
            d.map_value_type = ProtocolComplexTypeSerializer.Read(o);
            d.marshal = StringSerializer.Read(o);
            // The int32 type code comes last, after all nested records and the marshal string.
            d.type = o.ReadInt32();
            return d;
        }


        public static void Write(BinaryWriter o, LANRAREL.Common.ProtocolComplexType d)
        {
            o.Write(d != null);
            if (d == null)
                return;

            // Depth-first in the same order as Read: list element, map key, map value. A null slot
            // costs one false byte.
            ProtocolComplexTypeSerializer.Write(o, d.list_elem_type);
            ProtocolComplexTypeSerializer.Write(o, d.map_key_type);
            ProtocolComplexTypeSerializer.Write(o, d.map_value_type);
            StringSerializer.Write(o, d.marshal);
            o.Write(d.type);
        }
    }
}
