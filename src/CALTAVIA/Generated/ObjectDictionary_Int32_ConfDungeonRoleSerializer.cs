/*
 * Writes an ObjectDictionary of Int32 to ConfDungeonRole into a binary stream and reads it back.
 * The format is a not-null bool, the entry count, then key/value pairs, with each value handled by
 * ConfDungeonRoleSerializer, so Read and Write must keep the same field order.
 */
using System;
namespace CALTAVIA.Generated
{
    // 序列化工具
    public class ObjectDictionary_Int32_ConfDungeonRoleSerializer : IConfigSerializer
    {
        // 属性
        public ConfigFieldInfo[] Fields { get { return null; } }
        // 方法
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (ObjectDictionary<System.Int32, ConfDungeonRole>)o);
        }
        // 读取
        public static ObjectDictionary<System.Int32, ConfDungeonRole> Read(System.IO.BinaryReader o)
        {
            // Null round-trips as a single false byte with no count.
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<System.Int32, ConfDungeonRole> d;
            var count = o.ReadInt32();
            d = new ObjectDictionary<System.Int32, ConfDungeonRole>(count, Singleton<Int32EqualityComparer>.Instance);
            for(int i=0; i<count; i++) {
                // The four-byte key is read first, since Write puts it before the value.
                var key = o.ReadInt32();
                var value = ConfDungeonRoleSerializer.Read(o);
                d.Add(key, value);
            }
            return d;
        }
        // 写入
        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<System.Int32, ConfDungeonRole> d)
        {
            o.Write(d != null);
            if (d == null) return;
            var count = d.Count;
            o.Write(count);
            // Entries follow the enumeration order of Keys.
            foreach(var key in d.Keys) {
                o.Write(key);
                ConfDungeonRoleSerializer.Write(o, d[key]);
            }
        }
    }
}
