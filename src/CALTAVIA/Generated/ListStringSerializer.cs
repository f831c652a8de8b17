/*
 * Converts a nullable list of strings to and from a binary stream. The stream holds a presence
 * flag and an Int32 count, then each string through StringSerializer in index order. Read and
 * Write keep the same sequence, and the interface members cast and forward to them.
 */
namespace CALTAVIA.Generated
{
    using System.Collections.Generic;
    using System.IO;

    public class ListStringSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader) ;}

        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (List<string>)o); }
        public static List<string> Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;

            List<string> v = null;
            // For example, a stored count of 2 reads two strings and returns a two-element list; a
            // count of 0 returns an empty list rather than null.
            int n = o.ReadInt32();
            v = new List<string>(n);
            for (int i = 0; i < n; ++i)
            {
                string vv;
                vv = StringSerializer.Read(o);
                v.Add(vv);
            }

            return v;
        }

        public static void Write(BinaryWriter o, List<string> d)
        {
            // Writing this flag ahead of the count is what lets Read return null for a null list.
            o.Write(d != null);

            if (d == null) return;

            int count = d.Count;
            o.Write(count);

            for (int i = 0; i < count; ++i)
            {
                StringSerializer.Write(o, d[i]);
            }
        }
    }
}
