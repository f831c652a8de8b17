/*
 * Converts an int-keyed ObjectDictionary of ConfRobotArena values to and from a binary stream, and
 * exposes both directions through IConfigSerializer. The stream holds a presence flag, an int32
 * entry count, then each key as int32 followed by its value as encoded by
 * ConfRobotArenaSerializer. Read consumes exactly what Write emits, so the two must keep the same
 * field order.
 */
using System;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfRobotArenaSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<System.Int32, ConfRobotArena>)o); }


        public static ObjectDictionary<int, ConfRobotArena> Read(System.IO.BinaryReader o)
        {
            // A false flag means Write was handed null, so no count or entries follow and null is
            // returned.
            if (o.ReadBoolean() == false) return null;

            ObjectDictionary<int, ConfRobotArena> d = null;
            int count = o.ReadInt32();
            d = new ObjectDictionary<int, ConfRobotArena>(count, Singleton<CALTAVIA.Int32EqualityComparer>.Instance);
            for (int i = 0; i < count; i++)
            {
                int k;
                k = o.ReadInt32();
                ConfRobotArena v;
                v = ConfRobotArenaSerializer.Read(o);
                d.Add(k, v);
            }
            return d;
        }


        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfRobotArena> d)
        {
            o.Write(d != null);
            if (d == null) return;

            int count = d.Count;
            o.Write(count);
            // Each key is written before its value, the order Read expects; an empty dictionary
            // writes only the flag and a count of 0.
            var ie = d.Keys.GetEnumerator();
            while (ie.MoveNext())
            {
                var k = ie.Current;
                o.Write(k);
                var v = d[k];
                ConfRobotArenaSerializer.Write(o, v);
            }
        }
    }
}
