/*
 * Converts an ObjectDictionary keyed by Int32 with ConfEidolon values to and from a BinaryWriter
 * or BinaryReader stream. Each dictionary is a flag, an Int32 count and key/value pairs, and
 * ConfEidolonSerializer handles the values in both directions.
 */
using System;
namespace CALTAVIA.Generated
{
    // 序列化工具
    public class ObjectDictionary_Int32_ConfEidolonSerializer : IConfigSerializer
    {
        // 属性
        public ConfigFieldInfo[] Fields { get { return null; } }
        // 方法
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            // Throws InvalidCastException if the object is not this dictionary type; null is
            // passed through.
            Write(writer, (ObjectDictionary<System.Int32, ConfEidolon>)o);
        }
        // 读取
        public static ObjectDictionary<System.Int32, ConfEidolon> Read(System.IO.BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<System.Int32, ConfEidolon> d;
            var count = o.ReadInt32();
            d = new ObjectDictionary<System.Int32, ConfEidolon>(count, Singleton<Int32EqualityComparer>.Instance);
            for(int i=0; i<count; i++) {
                var key = o.ReadInt32();
                // The element serializer must consume exactly the bytes its Write produced, or
                // later keys are read from the wrong offset.
                var value = ConfEidolonSerializer.Read(o);
                d.Add(key, value);
            }
            return d;
        }
        // 写入
        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<System.Int32, ConfEidolon> d)
        {
            o.Write(d != null);
            if (d == null) return;
            var count = d.Count;
            o.Write(count);
            foreach(var key in d.Keys) {
                o.Write(key);
                ConfEidolonSerializer.Write(o, d[key]);
            }
        }
    }
}
