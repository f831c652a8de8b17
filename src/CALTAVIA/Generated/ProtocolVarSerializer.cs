/*
 * Writes and reads a LANRAREL ProtocolVar as a presence byte, then its field type, then its name.
 * The field type is a possibly nested ProtocolComplexType written recursively by that type's
 * serializer. The name string follows it.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ProtocolVarSerializer : IConfigSerializer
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
            Write(writer, (LANRAREL.Common.ProtocolVar)o);
        }

        public static LANRAREL.Common.ProtocolVar Read(BinaryReader o)
        {
            bool isNotNull = o.ReadBoolean();
            if (!isNotNull)
                return null;

            // The field is decoded first, together with all its nested types, so the name is read
            // only after the whole type tree.
            LANRAREL.Common.ProtocolVar d = new LANRAREL.Common.ProtocolVar();
            // May return null when the stored field type was null.
            d.field = ProtocolComplexTypeSerializer.Read(o);
            d.name = StringSerializer.Read(o);
            return d;
        }


        public static void Write(BinaryWriter o, LANRAREL.Common.ProtocolVar d)
        {
            o.Write(d != null);
            if (d == null)
                return;

            // Matches Read's order: the full type tree, then the name.
            ProtocolComplexTypeSerializer.Write(o, d.field);
            StringSerializer.Write(o, d.name);
        }
    }
}
