/*
 * Serializes an ObjectDictionary of Int32 to ConfEidolonSkillSet through the IConfigSerializer
 * interface and static typed methods. Write sends a presence flag, the entry count, and each key
 * with its value through ConfEidolonSkillSetSerializer. Read takes these back in the same
 * sequence.
 */
using System;
namespace CALTAVIA.Generated
{
    // 序列化工具
    public class ObjectDictionary_Int32_ConfEidolonSkillSetSerializer : IConfigSerializer
    {
        // 属性
        public ConfigFieldInfo[] Fields { get { return null; } }
        // 方法
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (ObjectDictionary<System.Int32, ConfEidolonSkillSet>)o);
        }
        // 读取
        public static ObjectDictionary<System.Int32, ConfEidolonSkillSet> Read(System.IO.BinaryReader o)
        {
            // Stops after the flag when it is false and returns null.
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<System.Int32, ConfEidolonSkillSet> d;
            var count = o.ReadInt32();
            // Capacity comes from the stored count, and keys use the singleton Int32 comparer.
            d = new ObjectDictionary<System.Int32, ConfEidolonSkillSet>(count, Singleton<Int32EqualityComparer>.Instance);
            for(int i=0; i<count; i++) {
                var key = o.ReadInt32();
                var value = ConfEidolonSkillSetSerializer.Read(o);
                d.Add(key, value);
            }
            return d;
        }
        // 写入
        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<System.Int32, ConfEidolonSkillSet> d)
        {
            o.Write(d != null);
            if (d == null) return;
            var count = d.Count;
            o.Write(count);
            // Example: {4: s} writes true, 1, 4, then s's bytes.
            foreach(var key in d.Keys) {
                o.Write(key);
                ConfEidolonSkillSetSerializer.Write(o, d[key]);
            }
        }
    }
}
