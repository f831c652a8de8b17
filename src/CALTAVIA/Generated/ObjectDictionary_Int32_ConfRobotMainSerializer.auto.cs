/*
 * Reads and writes an int-keyed ObjectDictionary of ConfRobotMain values in a compact binary form,
 * reachable statically or through IConfigSerializer. The form is a present flag, an int32 count
 * and count key-value pairs, each key an int32 and each value delegated to
 * ConfRobotMainSerializer. Read rebuilds the dictionary with the shared Int32EqualityComparer
 * instance.
 */
using System;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfRobotMainSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<System.Int32, ConfRobotMain>)o); }


        public static ObjectDictionary<int, ConfRobotMain> Read(System.IO.BinaryReader o)
        {
            if (o.ReadBoolean() == false) return null;

            ObjectDictionary<int, ConfRobotMain> d = null;
            // Count decides how many key-value pairs the loop consumes; with 0 the loop is skipped
            // and an empty dictionary is returned.
            int count = o.ReadInt32();
            d = new ObjectDictionary<int, ConfRobotMain>(count, Singleton<CALTAVIA.Int32EqualityComparer>.Instance);
            for (int i = 0; i < count; i++)
            {
                int k;
                k = o.ReadInt32();
                ConfRobotMain v;
                v = ConfRobotMainSerializer.Read(o);
                d.Add(k, v);
            }
            return d;
        }


        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfRobotMain> d)
        {
            o.Write(d != null);
            if (d == null) return;

            int count = d.Count;
            o.Write(count);
            // The key written is the one used for the lookup, so the pair stays matched as Read
            // will add it.
            var ie = d.Keys.GetEnumerator();
            while (ie.MoveNext())
            {
                var k = ie.Current;
                o.Write(k);
                var v = d[k];
                ConfRobotMainSerializer.Write(o, v);
            }
        }
    }
}
