/*
 * Serializes an int-keyed ObjectDictionary of ConfRobotHeroAttribute values for IConfigSerializer
 * callers. Write emits a present flag, the entry count and then each key followed by its value via
 * ConfRobotHeroAttributeSerializer; Read walks the same layout, trusting the count to know how
 * many pairs follow. Because both sides share one stream position, any mismatch in a value's
 * encoding shifts every later read.
 */
using System;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfRobotHeroAttributeSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<System.Int32, ConfRobotHeroAttribute>)o); }


        public static ObjectDictionary<int, ConfRobotHeroAttribute> Read(System.IO.BinaryReader o)
        {
            // Null round-trips as a single false byte: for a null dictionary Write emits only that
            // byte and Read returns null here.
            if (o.ReadBoolean() == false) return null;

            ObjectDictionary<int, ConfRobotHeroAttribute> d = null;
            int count = o.ReadInt32();
            d = new ObjectDictionary<int, ConfRobotHeroAttribute>(count, Singleton<CALTAVIA.Int32EqualityComparer>.Instance);
            for (int i = 0; i < count; i++)
            {
                int k;
                k = o.ReadInt32();
                ConfRobotHeroAttribute v;
                v = ConfRobotHeroAttributeSerializer.Read(o);
                // The key is read first because Write puts each key ahead of its value.
                d.Add(k, v);
            }
            return d;
        }


        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfRobotHeroAttribute> d)
        {
            // For two entries the stream is 1 byte true, 4 bytes holding 2, then twice a 4-byte
            // key and that value's bytes.
            o.Write(d != null);
            if (d == null) return;

            int count = d.Count;
            o.Write(count);
            var ie = d.Keys.GetEnumerator();
            while (ie.MoveNext())
            {
                var k = ie.Current;
                o.Write(k);
                var v = d[k];
                ConfRobotHeroAttributeSerializer.Write(o, v);
            }
        }
    }
}
