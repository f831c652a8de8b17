/*
 * Encodes and decodes an int-keyed ObjectDictionary of ConfRobotTowerGrowUp values as bytes, with
 * the IConfigSerializer members forwarding to the static Read and Write. The encoding is a present
 * flag, an int32 count and then each int32 key followed by the value produced by
 * ConfRobotTowerGrowUpSerializer, read back in exactly that order.
 */
using System;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfRobotTowerGrowUpSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        /// <summary>
        /// Any object that is not this dictionary type throws InvalidCastException here; null is
        /// accepted and written as absent.
        /// </summary>
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<System.Int32, ConfRobotTowerGrowUp>)o); }


        public static ObjectDictionary<int, ConfRobotTowerGrowUp> Read(System.IO.BinaryReader o)
        {
            if (o.ReadBoolean() == false) return null;

            // The boolean must be read before the count because Write emits it first; false ends
            // the dictionary with no further bytes.
            ObjectDictionary<int, ConfRobotTowerGrowUp> d = null;
            int count = o.ReadInt32();
            d = new ObjectDictionary<int, ConfRobotTowerGrowUp>(count, Singleton<CALTAVIA.Int32EqualityComparer>.Instance);
            for (int i = 0; i < count; i++)
            {
                int k;
                k = o.ReadInt32();
                ConfRobotTowerGrowUp v;
                v = ConfRobotTowerGrowUpSerializer.Read(o);
                d.Add(k, v);
            }
            return d;
        }


        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfRobotTowerGrowUp> d)
        {
            o.Write(d != null);
            if (d == null) return;

            int count = d.Count;
            o.Write(count);
            // With three keys this writes the count 3, then key, value, key, value, key, value, in
            // Keys order.
            var ie = d.Keys.GetEnumerator();
            while (ie.MoveNext())
            {
                var k = ie.Current;
                o.Write(k);
                var v = d[k];
                ConfRobotTowerGrowUpSerializer.Write(o, v);
            }
        }
    }
}
