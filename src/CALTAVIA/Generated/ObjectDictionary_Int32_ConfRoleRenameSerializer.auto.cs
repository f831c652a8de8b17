/*
 * Converts an int-keyed ObjectDictionary of ConfRoleRename values to and from bytes for
 * IConfigSerializer. The stream carries a presence boolean, an int32 count and count entries, each
 * an int32 key followed by the value as encoded by ConfRoleRenameSerializer. Read consumes the
 * same sequence, so the two methods must change together.
 */
using System;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfRoleRenameSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<System.Int32, ConfRoleRename>)o); }


        public static ObjectDictionary<int, ConfRoleRename> Read(System.IO.BinaryReader o)
        {
            // Null round-trips as this single false byte, and nothing after it belongs to this
            // dictionary.
            if (o.ReadBoolean() == false) return null;

            ObjectDictionary<int, ConfRoleRename> d = null;
            int count = o.ReadInt32();
            d = new ObjectDictionary<int, ConfRoleRename>(count, Singleton<CALTAVIA.Int32EqualityComparer>.Instance);
            for (int i = 0; i < count; i++)
            {
                int k;
                k = o.ReadInt32();
                ConfRoleRename v;
                v = ConfRoleRenameSerializer.Read(o);
                // With count 0 nothing is added and an empty dictionary is returned.
                d.Add(k, v);
            }
            return d;
        }


        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfRoleRename> d)
        {
            o.Write(d != null);
            if (d == null) return;

            int count = d.Count;
            o.Write(count);
            // Each key is written just ahead of its looked-up value, matching the key-then-value
            // reads.
            var ie = d.Keys.GetEnumerator();
            while (ie.MoveNext())
            {
                var k = ie.Current;
                o.Write(k);
                var v = d[k];
                ConfRoleRenameSerializer.Write(o, v);
            }
        }
    }
}
