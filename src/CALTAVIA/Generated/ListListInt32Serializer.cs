/*
 * Converts a nullable list of Int32 lists to and from a binary stream. The stream holds a presence
 * flag and an Int32 count, then one entry per element, each handed to ListInt32Serializer. Read
 * consumes the stream in exactly the order that Write produced it, so the two must change
 * together.
 */
namespace CALTAVIA.Generated
{
    using System.Collections.Generic;
    using System.IO;

    public class ListListInt32Serializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader) ;}

        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (List<List<int>>)o); }
        public static List<List<int>> Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;

            List<List<int>> v = null;
            // A count of zero yields an empty list, not null; a negative count makes the List
            // constructor throw ArgumentOutOfRangeException.
            int n = o.ReadInt32();
            v = new List<List<int>>(n);
            for (int i = 0; i < n; ++i)
            {
                List<int> vv;
                vv = ListInt32Serializer.Read(o);
                v.Add(vv);
            }

            return v;
        }

        public static void Write(BinaryWriter o, List<List<int>> d)
        {
            o.Write(d != null);

            if (d == null) return;

            int count = d.Count;
            o.Write(count);

            for (int i = 0; i < count; ++i)
            {
                ListInt32Serializer.Write(o, d[i]);
            }
        }
    }
}
