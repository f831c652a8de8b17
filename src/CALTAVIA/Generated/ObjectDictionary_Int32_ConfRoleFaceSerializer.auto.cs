/*
 * Turns an int-keyed ObjectDictionary of ConfRoleFace values into bytes and back for
 * IConfigSerializer callers. The bytes are a present flag, an int32 count, then count pairs of
 * int32 key and the value as written by ConfRoleFaceSerializer. Read expects exactly this order,
 * so a change on one side must be mirrored on the other.
 */
using System;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfRoleFaceSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<System.Int32, ConfRoleFace>)o); }


        public static ObjectDictionary<int, ConfRoleFace> Read(System.IO.BinaryReader o)
        {
            // A false flag stands for a null dictionary and ends reading right here.
            if (o.ReadBoolean() == false) return null;

            ObjectDictionary<int, ConfRoleFace> d = null;
            int count = o.ReadInt32();
            d = new ObjectDictionary<int, ConfRoleFace>(count, Singleton<CALTAVIA.Int32EqualityComparer>.Instance);
            for (int i = 0; i < count; i++)
            {
                int k;
                k = o.ReadInt32();
                ConfRoleFace v;
                v = ConfRoleFaceSerializer.Read(o);
                // A count of 0 skips the loop and yields an empty, non-null dictionary.
                d.Add(k, v);
            }
            return d;
        }


        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfRoleFace> d)
        {
            o.Write(d != null);
            if (d == null) return;

            int count = d.Count;
            o.Write(count);
            // Keys are walked once and each value is fetched by its key, so key and value stay
            // together.
            var ie = d.Keys.GetEnumerator();
            while (ie.MoveNext())
            {
                var k = ie.Current;
                o.Write(k);
                var v = d[k];
                ConfRoleFaceSerializer.Write(o, v);
            }
        }
    }
}
