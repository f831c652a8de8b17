/*
 * Reads and writes an int-keyed ObjectDictionary of ConfRoleLevelEquipmentScoreParam values in
 * binary. The layout is a presence boolean, an int32 entry count and then each int32 key followed
 * by the value as encoded by ConfRoleLevelEquipmentScoreParamSerializer. Read follows that layout
 * step for step, and both static methods are also reached through IConfigSerializer, where Fields
 * reports null instead of field metadata.
 */
using System;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfRoleLevelEquipmentScoreParamSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        /// <summary>
        /// The cast throws InvalidCastException for any other type; null is written as the absent
        /// flag.
        /// </summary>
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<System.Int32, ConfRoleLevelEquipmentScoreParam>)o); }


        public static ObjectDictionary<int, ConfRoleLevelEquipmentScoreParam> Read(System.IO.BinaryReader o)
        {
            if (o.ReadBoolean() == false) return null;

            ObjectDictionary<int, ConfRoleLevelEquipmentScoreParam> d = null;
            // The loop runs exactly count times, so a count that disagrees with the entries
            // written would misalign everything read after it.
            int count = o.ReadInt32();
            d = new ObjectDictionary<int, ConfRoleLevelEquipmentScoreParam>(count, Singleton<CALTAVIA.Int32EqualityComparer>.Instance);
            for (int i = 0; i < count; i++)
            {
                int k;
                k = o.ReadInt32();
                ConfRoleLevelEquipmentScoreParam v;
                v = ConfRoleLevelEquipmentScoreParamSerializer.Read(o);
                d.Add(k, v);
            }
            return d;
        }


        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfRoleLevelEquipmentScoreParam> d)
        {
            o.Write(d != null);
            if (d == null) return;

            int count = d.Count;
            o.Write(count);
            // Entries are emitted in Keys order, which is the order Read adds them back.
            var ie = d.Keys.GetEnumerator();
            while (ie.MoveNext())
            {
                var k = ie.Current;
                o.Write(k);
                var v = d[k];
                ConfRoleLevelEquipmentScoreParamSerializer.Write(o, v);
            }
        }
    }
}
