/*
 * Encodes an int-keyed ObjectDictionary of ConfRoleLevelExp values to a binary stream and decodes
 * it back. Write puts a present flag, the entry count and each int32 key followed by its value via
 * ConfRoleLevelExpSerializer; Read mirrors those steps into a new dictionary that uses the shared
 * Int32EqualityComparer. The IConfigSerializer members forward to these static methods.
 */
using System;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfRoleLevelExpSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<System.Int32, ConfRoleLevelExp>)o); }


        public static ObjectDictionary<int, ConfRoleLevelExp> Read(System.IO.BinaryReader o)
        {
            // False means Write was given null, so null comes back and the stream is left after
            // the flag.
            if (o.ReadBoolean() == false) return null;

            ObjectDictionary<int, ConfRoleLevelExp> d = null;
            int count = o.ReadInt32();
            d = new ObjectDictionary<int, ConfRoleLevelExp>(count, Singleton<CALTAVIA.Int32EqualityComparer>.Instance);
            for (int i = 0; i < count; i++)
            {
                int k;
                k = o.ReadInt32();
                ConfRoleLevelExp v;
                v = ConfRoleLevelExpSerializer.Read(o);
                // Each pair is added as soon as both parts are read, in stream order.
                d.Add(k, v);
            }
            return d;
        }


        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfRoleLevelExp> d)
        {
            // The flag separates null, one false byte, from an empty dictionary, which is true
            // followed by a 0 count.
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
                ConfRoleLevelExpSerializer.Write(o, v);
            }
        }
    }
}
