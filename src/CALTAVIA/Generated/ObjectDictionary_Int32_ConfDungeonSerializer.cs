/*
 * Turns an ObjectDictionary keyed by Int32 with ConfDungeon values into a flag, a count and
 * key/value pairs, and rebuilds it from that stream. ConfDungeonSerializer produces and consumes
 * the value bytes, so this format also depends on that serializer's Read and Write matching.
 */
using System;
namespace CALTAVIA.Generated
{
    // 序列化工具
    public class ObjectDictionary_Int32_ConfDungeonSerializer : IConfigSerializer
    {
        // 属性
        public ConfigFieldInfo[] Fields { get { return null; } }
        // 方法
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (ObjectDictionary<System.Int32, ConfDungeon>)o);
        }
        // 读取
        public static ObjectDictionary<System.Int32, ConfDungeon> Read(System.IO.BinaryReader o)
        {
            // Returns before reading a count when the writer recorded null.
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<System.Int32, ConfDungeon> d;
            var count = o.ReadInt32();
            // Preallocates for the stored count and uses the singleton Int32 comparer.
            d = new ObjectDictionary<System.Int32, ConfDungeon>(count, Singleton<Int32EqualityComparer>.Instance);
            for(int i=0; i<count; i++) {
                var key = o.ReadInt32();
                var value = ConfDungeonSerializer.Read(o);
                d.Add(key, value);
            }
            return d;
        }
        // 写入
        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<System.Int32, ConfDungeon> d)
        {
            o.Write(d != null);
            if (d == null) return;
            var count = d.Count;
            o.Write(count);
            // Example: {1: p, 2: q} writes true, 2, then each key with its value bytes in Keys
            // order.
            foreach(var key in d.Keys) {
                o.Write(key);
                ConfDungeonSerializer.Write(o, d[key]);
            }
        }
    }
}
