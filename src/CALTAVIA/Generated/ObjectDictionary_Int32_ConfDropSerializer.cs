/*
 * Stores and restores an ObjectDictionary from Int32 keys to ConfDrop values as binary data: a
 * flag for null, an Int32 count, then a key and a value per entry, with the value encoded by
 * ConfDropSerializer. Read and Write must stay in step field by field.
 */
using System;
namespace CALTAVIA.Generated
{
    // 序列化工具
    public class ObjectDictionary_Int32_ConfDropSerializer : IConfigSerializer
    {
        // 属性
        public ConfigFieldInfo[] Fields { get { return null; } }
        // 方法
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            // The cast lets a null argument through, which then writes the false flag; a type that
            // does not match throws InvalidCastException.
            Write(writer, (ObjectDictionary<System.Int32, ConfDrop>)o);
        }
        // 读取
        public static ObjectDictionary<System.Int32, ConfDrop> Read(System.IO.BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<System.Int32, ConfDrop> d;
            var count = o.ReadInt32();
            d = new ObjectDictionary<System.Int32, ConfDrop>(count, Singleton<Int32EqualityComparer>.Instance);
            for(int i=0; i<count; i++) {
                var key = o.ReadInt32();
                // The value's bytes start right after its four-byte key.
                var value = ConfDropSerializer.Read(o);
                d.Add(key, value);
            }
            return d;
        }
        // 写入
        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<System.Int32, ConfDrop> d)
        {
            o.Write(d != null);
            if (d == null) return;
            var count = d.Count;
            o.Write(count);
            foreach(var key in d.Keys) {
                o.Write(key);
                ConfDropSerializer.Write(o, d[key]);
            }
        }
    }
}
