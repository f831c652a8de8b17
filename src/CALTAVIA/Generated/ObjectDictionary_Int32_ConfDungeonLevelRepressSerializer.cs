/*
 * Encodes and decodes an ObjectDictionary of Int32 keys to ConfDungeonLevelRepress entries for the
 * config system. Write records whether the dictionary exists, how many entries it has, and each
 * key with its value through ConfDungeonLevelRepressSerializer. Read consumes the same sequence to
 * rebuild it.
 */
using System;
namespace CALTAVIA.Generated
{
    // 序列化工具
    public class ObjectDictionary_Int32_ConfDungeonLevelRepressSerializer : IConfigSerializer
    {
        // 属性
        public ConfigFieldInfo[] Fields { get { return null; } }
        // 方法
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (ObjectDictionary<System.Int32, ConfDungeonLevelRepress>)o);
        }
        // 读取
        public static ObjectDictionary<System.Int32, ConfDungeonLevelRepress> Read(System.IO.BinaryReader o)
        {
            // The bool must be read first because Write emits it before anything else, even for
            // null.
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<System.Int32, ConfDungeonLevelRepress> d;
            // The count read here sets both the loop bound and the dictionary's starting capacity.
            var count = o.ReadInt32();
            d = new ObjectDictionary<System.Int32, ConfDungeonLevelRepress>(count, Singleton<Int32EqualityComparer>.Instance);
            for(int i=0; i<count; i++) {
                var key = o.ReadInt32();
                var value = ConfDungeonLevelRepressSerializer.Read(o);
                d.Add(key, value);
            }
            return d;
        }
        // 写入
        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<System.Int32, ConfDungeonLevelRepress> d)
        {
            o.Write(d != null);
            if (d == null) return;
            var count = d.Count;
            o.Write(count);
            // Pairs appear in whatever order Keys enumerates them.
            foreach(var key in d.Keys) {
                o.Write(key);
                ConfDungeonLevelRepressSerializer.Write(o, d[key]);
            }
        }
    }
}
