/*
 * Serializes an ObjectDictionary mapping Int32 keys to ConfDialogue records, with
 * ConfDialogueSerializer handling each record. Write emits a bool flag, the entry count and
 * key-then-value pairs, and Read rebuilds the dictionary by consuming the same fields in that
 * order.
 */
using System;
namespace CALTAVIA.Generated
{
    // 序列化工具
    public class ObjectDictionary_Int32_ConfDialogueSerializer : IConfigSerializer
    {
        // 属性
        public ConfigFieldInfo[] Fields { get { return null; } }
        // 方法
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (ObjectDictionary<System.Int32, ConfDialogue>)o);
        }
        // 读取
        public static ObjectDictionary<System.Int32, ConfDialogue> Read(System.IO.BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<System.Int32, ConfDialogue> d;
            var count = o.ReadInt32();
            d = new ObjectDictionary<System.Int32, ConfDialogue>(count, Singleton<Int32EqualityComparer>.Instance);
            for(int i=0; i<count; i++) {
                // The key is read before the value to mirror Write.
                var key = o.ReadInt32();
                var value = ConfDialogueSerializer.Read(o);
                d.Add(key, value);
            }
            return d;
        }
        // 写入
        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<System.Int32, ConfDialogue> d)
        {
            o.Write(d != null);
            if (d == null) return;
            var count = d.Count;
            o.Write(count);
            // Example: {3: a, 7: b} becomes true, 2, 3, a's bytes, 7, b's bytes, with the pairs in
            // whatever order Keys enumerates them.
            foreach(var key in d.Keys) {
                o.Write(key);
                ConfDialogueSerializer.Write(o, d[key]);
            }
        }
    }
}
