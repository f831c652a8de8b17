/*
 * Turns an ObjectDictionary from Int32 keys to ConfDialogueDB values into bytes and back. The
 * layout is a presence flag, an Int32 entry count, then each key followed by its value, whose
 * bytes come from ConfDialogueDBSerializer. Read must consume these fields in the same order Write
 * emits them.
 */
using System;
namespace CALTAVIA.Generated
{
    // 序列化工具
    public class ObjectDictionary_Int32_ConfDialogueDBSerializer : IConfigSerializer
    {
        // 属性
        public ConfigFieldInfo[] Fields { get { return null; } }
        // 方法
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            // A null object passes the cast and is written as a single false byte; any other type
            // throws InvalidCastException.
            Write(writer, (ObjectDictionary<System.Int32, ConfDialogueDB>)o);
        }
        // 读取
        public static ObjectDictionary<System.Int32, ConfDialogueDB> Read(System.IO.BinaryReader o)
        {
            // A false flag means the writer saw null, so nothing else follows for this dictionary.
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<System.Int32, ConfDialogueDB> d;
            var count = o.ReadInt32();
            d = new ObjectDictionary<System.Int32, ConfDialogueDB>(count, Singleton<Int32EqualityComparer>.Instance);
            for(int i=0; i<count; i++) {
                var key = o.ReadInt32();
                var value = ConfDialogueDBSerializer.Read(o);
                d.Add(key, value);
            }
            return d;
        }
        // 写入
        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<System.Int32, ConfDialogueDB> d)
        {
            o.Write(d != null);
            if (d == null) return;
            var count = d.Count;
            o.Write(count);
            foreach(var key in d.Keys) {
                o.Write(key);
                ConfDialogueDBSerializer.Write(o, d[key]);
            }
        }
    }
}
