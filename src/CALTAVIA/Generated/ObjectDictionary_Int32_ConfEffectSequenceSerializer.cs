/*
 * Provides the IConfigSerializer for an ObjectDictionary from Int32 to ConfEffectSequence, with
 * static Read and Write doing the actual work. Data flows as a presence bool, an Int32 count, then
 * each key with its value encoded by ConfEffectSequenceSerializer, and it is read back in exactly
 * that order.
 */
using System;
namespace CALTAVIA.Generated
{
    // 序列化工具
    public class ObjectDictionary_Int32_ConfEffectSequenceSerializer : IConfigSerializer
    {
        // 属性
        public ConfigFieldInfo[] Fields { get { return null; } }
        // 方法
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            // Null is allowed: the cast keeps it null and Write emits only the false flag.
            Write(writer, (ObjectDictionary<System.Int32, ConfEffectSequence>)o);
        }
        // 读取
        public static ObjectDictionary<System.Int32, ConfEffectSequence> Read(System.IO.BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<System.Int32, ConfEffectSequence> d;
            var count = o.ReadInt32();
            d = new ObjectDictionary<System.Int32, ConfEffectSequence>(count, Singleton<Int32EqualityComparer>.Instance);
            for(int i=0; i<count; i++) {
                var key = o.ReadInt32();
                // Each value is read in full before the next key, so an element serializer that
                // reads too few or too many bytes misaligns every later entry.
                var value = ConfEffectSequenceSerializer.Read(o);
                d.Add(key, value);
            }
            return d;
        }
        // 写入
        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<System.Int32, ConfEffectSequence> d)
        {
            o.Write(d != null);
            if (d == null) return;
            var count = d.Count;
            o.Write(count);
            foreach(var key in d.Keys) {
                o.Write(key);
                ConfEffectSequenceSerializer.Write(o, d[key]);
            }
        }
    }
}
