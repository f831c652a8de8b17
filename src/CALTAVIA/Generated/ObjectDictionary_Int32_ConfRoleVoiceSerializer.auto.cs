/*
 * Moves an int-keyed ObjectDictionary of ConfRoleVoice values through a binary stream with a
 * static Read and Write that the IConfigSerializer members forward to. The layout is a present
 * flag, an int32 count and then each int32 key followed by the value from ConfRoleVoiceSerializer,
 * read back in the same order into a dictionary using the shared Int32EqualityComparer.
 */
using System;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfRoleVoiceSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<System.Int32, ConfRoleVoice>)o); }


        public static ObjectDictionary<int, ConfRoleVoice> Read(System.IO.BinaryReader o)
        {
            // A false flag marks null; no count or entries follow it.
            if (o.ReadBoolean() == false) return null;

            ObjectDictionary<int, ConfRoleVoice> d = null;
            int count = o.ReadInt32();
            d = new ObjectDictionary<int, ConfRoleVoice>(count, Singleton<CALTAVIA.Int32EqualityComparer>.Instance);
            for (int i = 0; i < count; i++)
            {
                int k;
                k = o.ReadInt32();
                ConfRoleVoice v;
                v = ConfRoleVoiceSerializer.Read(o);
                // Pairs arrive in the Keys order Write used and are added in that order.
                d.Add(k, v);
            }
            return d;
        }


        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfRoleVoice> d)
        {
            o.Write(d != null);
            // For one entry the output is true, the 4-byte count 1, the key, then the value's
            // bytes.
            if (d == null) return;

            int count = d.Count;
            o.Write(count);
            var ie = d.Keys.GetEnumerator();
            while (ie.MoveNext())
            {
                var k = ie.Current;
                o.Write(k);
                var v = d[k];
                ConfRoleVoiceSerializer.Write(o, v);
            }
        }
    }
}
