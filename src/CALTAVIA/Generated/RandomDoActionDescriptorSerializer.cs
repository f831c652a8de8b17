/*
 * Writes and reads a RandomDoActionDescriptor. A non-null record is always 10 bytes: a 1-byte
 * presence flag, 4 for layer, 4 for probability and 1 for useLuaImpl. A null record is the single
 * false byte.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class RandomDoActionDescriptorSerializer : IConfigSerializer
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
            Write(writer, (Metadata.RandomDoActionDescriptor)o);
        }

        public static Metadata.RandomDoActionDescriptor Read(BinaryReader o)
        {
            bool isNotNull = o.ReadBoolean();
            if (!isNotNull)
                return null;

            // Filled in the exact order Write emits, because the fixed-size fields carry no
            // markers.
            Metadata.RandomDoActionDescriptor d = new Metadata.RandomDoActionDescriptor();
            d.layer = o.ReadInt32();
            // Read as a float. The value is stored as written, and nothing here checks its range.
            d.probability = o.ReadSingle();
            d.useLuaImpl = o.ReadBoolean();
            return d;
        }


        public static void Write(BinaryWriter o, Metadata.RandomDoActionDescriptor d)
        {
            o.Write(d != null);
            if (d == null)
                return;

            // int32, float, then bool, matching the read order.
            o.Write(d.layer);
            o.Write(d.probability);
            o.Write(d.useLuaImpl);
        }
    }
}
