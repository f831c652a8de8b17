/*
 * Stores an int-keyed ObjectDictionary of ConfRoleHair values in a binary stream and reads it
 * back, with the interface members forwarding to the static Read and Write. Write emits a presence
 * flag, the count and each int32 key followed by its value from ConfRoleHairSerializer; Read
 * consumes those in the same sequence into a dictionary using the shared Int32EqualityComparer.
 */
using System;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfRoleHairSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<System.Int32, ConfRoleHair>)o); }


        public static ObjectDictionary<int, ConfRoleHair> Read(System.IO.BinaryReader o)
        {
            // Null was written as one false byte, so nothing more is read.
            if (o.ReadBoolean() == false) return null;

            ObjectDictionary<int, ConfRoleHair> d = null;
            int count = o.ReadInt32();
            d = new ObjectDictionary<int, ConfRoleHair>(count, Singleton<CALTAVIA.Int32EqualityComparer>.Instance);
            for (int i = 0; i < count; i++)
            {
                int k;
                k = o.ReadInt32();
                ConfRoleHair v;
                v = ConfRoleHairSerializer.Read(o);
                // The key is read before the value, matching Write.
                d.Add(k, v);
            }
            return d;
        }


        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfRoleHair> d)
        {
            o.Write(d != null);
            // For two entries the stream is true, the 4-byte count 2, then key and value bytes
            // twice.
            if (d == null) return;

            int count = d.Count;
            o.Write(count);
            var ie = d.Keys.GetEnumerator();
            while (ie.MoveNext())
            {
                var k = ie.Current;
                o.Write(k);
                var v = d[k];
                ConfRoleHairSerializer.Write(o, v);
            }
        }
    }
}
