/*
 * Converts a nullable list of ObjectMeta records to and from a binary stream. The stream holds a
 * presence flag and an Int32 count, then each element passed to ObjectMetaSerializer. Read
 * rebuilds the list in the same index order that Write emitted it.
 */
namespace CALTAVIA.Generated
{
    using System.Collections.Generic;
    using System.IO;

    public class ListObjectMetaSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader) ;}

        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (List<Metadata.ObjectMeta>)o); }
        public static List<Metadata.ObjectMeta> Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;

            List<Metadata.ObjectMeta> v = null;
            // The stored count presizes the list, so the loop adds exactly n elements without
            // regrowing it.
            int n = o.ReadInt32();
            v = new List<Metadata.ObjectMeta>(n);
            for (int i = 0; i < n; ++i)
            {
                Metadata.ObjectMeta vv;
                vv = ObjectMetaSerializer.Read(o);
                v.Add(vv);
            }

            return v;
        }

        public static void Write(BinaryWriter o, List<Metadata.ObjectMeta> d)
        {
            o.Write(d != null);

            if (d == null) return;

            // The count is read once, before the loop; the list must not change while it is
            // written, or the stored count and the element data disagree.
            int count = d.Count;
            o.Write(count);

            for (int i = 0; i < count; ++i)
            {
                ObjectMetaSerializer.Write(o, d[i]);
            }
        }
    }
}
