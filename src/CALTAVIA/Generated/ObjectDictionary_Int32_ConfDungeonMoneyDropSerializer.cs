/*
 * Handles binary persistence of an ObjectDictionary from Int32 to ConfDungeonMoneyDrop. The stream
 * holds a presence bool, an Int32 entry count, then alternating keys and values, with the values
 * passed to ConfDungeonMoneyDropSerializer. Read walks this layout in the order Write produced it.
 */
using System;
namespace CALTAVIA.Generated
{
    // 序列化工具
    public class ObjectDictionary_Int32_ConfDungeonMoneyDropSerializer : IConfigSerializer
    {
        // 属性
        public ConfigFieldInfo[] Fields { get { return null; } }
        // 方法
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (ObjectDictionary<System.Int32, ConfDungeonMoneyDrop>)o);
        }
        // 读取
        public static ObjectDictionary<System.Int32, ConfDungeonMoneyDrop> Read(System.IO.BinaryReader o)
        {
            // False means null was written.
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<System.Int32, ConfDungeonMoneyDrop> d;
            var count = o.ReadInt32();
            // Keys are compared by the shared Int32EqualityComparer singleton rather than by a new
            // comparer for each dictionary.
            d = new ObjectDictionary<System.Int32, ConfDungeonMoneyDrop>(count, Singleton<Int32EqualityComparer>.Instance);
            for(int i=0; i<count; i++) {
                var key = o.ReadInt32();
                var value = ConfDungeonMoneyDropSerializer.Read(o);
                d.Add(key, value);
            }
            return d;
        }
        // 写入
        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<System.Int32, ConfDungeonMoneyDrop> d)
        {
            o.Write(d != null);
            if (d == null) return;
            var count = d.Count;
            o.Write(count);
            // Example: {10: x} writes true, 1, 10, then x's bytes.
            foreach(var key in d.Keys) {
                o.Write(key);
                ConfDungeonMoneyDropSerializer.Write(o, d[key]);
            }
        }
    }
}
