/*
 * Reads and writes an ObjectDictionary of Int32 keys to ConfEidolonCouple values as one flag byte,
 * an Int32 count and key/value pairs. ConfEidolonCoupleSerializer encodes each value, and the
 * untyped interface members forward to the typed static pair.
 */
using System;
namespace CALTAVIA.Generated
{
    // 序列化工具
    public class ObjectDictionary_Int32_ConfEidolonCoupleSerializer : IConfigSerializer
    {
        // 属性
        public ConfigFieldInfo[] Fields { get { return null; } }
        // 方法
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (ObjectDictionary<System.Int32, ConfEidolonCouple>)o);
        }
        // 读取
        public static ObjectDictionary<System.Int32, ConfEidolonCouple> Read(System.IO.BinaryReader o)
        {
            // A false flag yields null without consuming any count or entries.
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<System.Int32, ConfEidolonCouple> d;
            var count = o.ReadInt32();
            d = new ObjectDictionary<System.Int32, ConfEidolonCouple>(count, Singleton<Int32EqualityComparer>.Instance);
            for(int i=0; i<count; i++) {
                var key = o.ReadInt32();
                // The value bytes begin right after the key, and the element serializer consumes
                // all of them before the next key.
                var value = ConfEidolonCoupleSerializer.Read(o);
                d.Add(key, value);
            }
            return d;
        }
        // 写入
        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<System.Int32, ConfEidolonCouple> d)
        {
            o.Write(d != null);
            if (d == null) return;
            var count = d.Count;
            o.Write(count);
            // Pairs are written in the order of Keys.
            foreach(var key in d.Keys) {
                o.Write(key);
                ConfEidolonCoupleSerializer.Write(o, d[key]);
            }
        }
    }
}
