/*
 * Round-trips an int-keyed ObjectDictionary of ConfRobotTower values through BinaryReader and
 * BinaryWriter for IConfigSerializer users. Write emits a presence boolean, the entry count and
 * then each int32 key followed by its value via ConfRobotTowerSerializer; Read consumes the same
 * layout and adds each pair to a dictionary built with the shared Int32EqualityComparer.
 */
using System;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfRobotTowerSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<System.Int32, ConfRobotTower>)o); }


        public static ObjectDictionary<int, ConfRobotTower> Read(System.IO.BinaryReader o)
        {
            // Returning on a false flag keeps the count and entries unread, matching Write
            // stopping after the flag for null.
            if (o.ReadBoolean() == false) return null;

            ObjectDictionary<int, ConfRobotTower> d = null;
            int count = o.ReadInt32();
            d = new ObjectDictionary<int, ConfRobotTower>(count, Singleton<CALTAVIA.Int32EqualityComparer>.Instance);
            for (int i = 0; i < count; i++)
            {
                int k;
                k = o.ReadInt32();
                ConfRobotTower v;
                v = ConfRobotTowerSerializer.Read(o);
                // Each pair is added as soon as its value is read, so the dictionary grows in
                // stream order.
                d.Add(k, v);
            }
            return d;
        }


        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfRobotTower> d)
        {
            // For an empty dictionary the stream is 1 true byte plus a 4-byte 0 count and nothing
            // else.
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
                ConfRobotTowerSerializer.Write(o, v);
            }
        }
    }
}
