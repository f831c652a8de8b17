/*
 * Converts a nullable list of ObjectData records to and from a binary stream. The stream holds a
 * presence flag and an Int32 count, then each element passed through ObjectDataSerializer in index
 * order. The static methods do the work and the interface members forward to them with a cast.
 */
namespace CALTAVIA.Generated
{
    using System.Collections.Generic;
    using System.IO;

    public class ListObjectDataSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader) ;}

        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (List<Metadata.ObjectData>)o); }
        public static List<Metadata.ObjectData> Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;

            List<Metadata.ObjectData> v = null;
            int n = o.ReadInt32();
            v = new List<Metadata.ObjectData>(n);
            for (int i = 0; i < n; ++i)
            {
                Metadata.ObjectData vv;
                vv = ObjectDataSerializer.Read(o);
                v.Add(vv);
            }

            return v;
        }

        public static void Write(BinaryWriter o, List<Metadata.ObjectData> d)
        {
            // For example, null writes one byte, and an empty list writes a true byte plus a
            // four-byte zero count, five bytes with no element data.
            o.Write(d != null);

            if (d == null) return;

            int count = d.Count;
            o.Write(count);

            for (int i = 0; i < count; ++i)
            {
                ObjectDataSerializer.Write(o, d[i]);
            }
        }
    }
}
