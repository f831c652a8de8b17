/*
 * Writes an int-keyed ObjectDictionary of ConfRobotTroop values to a binary stream and rebuilds it
 * on read. The layout is a present flag, an int32 count and count entries, each an int32 key and
 * then the value as encoded by ConfRobotTroopSerializer. The explicit interface members let
 * generic config code call the static pair through IConfigSerializer.
 */
using System;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfRobotTroopSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<System.Int32, ConfRobotTroop>)o); }


        public static ObjectDictionary<int, ConfRobotTroop> Read(System.IO.BinaryReader o)
        {
            // For null input Write stores only a false boolean, so a false here means null and
            // nothing else to read.
            if (o.ReadBoolean() == false) return null;

            ObjectDictionary<int, ConfRobotTroop> d = null;
            int count = o.ReadInt32();
            d = new ObjectDictionary<int, ConfRobotTroop>(count, Singleton<CALTAVIA.Int32EqualityComparer>.Instance);
            for (int i = 0; i < count; i++)
            {
                int k;
                k = o.ReadInt32();
                ConfRobotTroop v;
                v = ConfRobotTroopSerializer.Read(o);
                // The key must come first in the stream, since Write emits each key ahead of its
                // value.
                d.Add(k, v);
            }
            return d;
        }


        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfRobotTroop> d)
        {
            o.Write(d != null);
            if (d == null) return;

            int count = d.Count;
            o.Write(count);
            var ie = d.Keys.GetEnumerator();
            // Each value is looked up by the key just written, keeping key and value adjacent in
            // the output.
            while (ie.MoveNext())
            {
                var k = ie.Current;
                o.Write(k);
                var v = d[k];
                ConfRobotTroopSerializer.Write(o, v);
            }
        }
    }
}
