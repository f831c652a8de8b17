/*
 * Stores an ObjectDictionary from Int32 to ConfEidolonLevel as binary data and restores it. The
 * layout is a presence bool, the Int32 count, then every key followed by its value from
 * ConfEidolonLevelSerializer. Read and Write must change together to keep this order.
 */
using System;
namespace CALTAVIA.Generated
{
    // 序列化工具
    public class ObjectDictionary_Int32_ConfEidolonLevelSerializer : IConfigSerializer
    {
        // 属性
        public ConfigFieldInfo[] Fields { get { return null; } }
        // 方法
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            // A null argument survives the cast and is written as a lone false.
            Write(writer, (ObjectDictionary<System.Int32, ConfEidolonLevel>)o);
        }
        // 读取
        public static ObjectDictionary<System.Int32, ConfEidolonLevel> Read(System.IO.BinaryReader o)
        {
            // As in Write, false means null and no further bytes belong to this dictionary.
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<System.Int32, ConfEidolonLevel> d;
            var count = o.ReadInt32();
            d = new ObjectDictionary<System.Int32, ConfEidolonLevel>(count, Singleton<Int32EqualityComparer>.Instance);
            for(int i=0; i<count; i++) {
                var key = o.ReadInt32();
                var value = ConfEidolonLevelSerializer.Read(o);
                d.Add(key, value);
            }
            return d;
        }
        // 写入
        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<System.Int32, ConfEidolonLevel> d)
        {
            o.Write(d != null);
            if (d == null) return;
            var count = d.Count;
            o.Write(count);
            // Pairs are written in Keys order.
            foreach(var key in d.Keys) {
                o.Write(key);
                ConfEidolonLevelSerializer.Write(o, d[key]);
            }
        }
    }
}
