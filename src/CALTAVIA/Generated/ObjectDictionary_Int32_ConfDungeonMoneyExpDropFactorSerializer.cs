/*
 * Serializes an ObjectDictionary that maps Int32 keys to ConfDungeonMoneyExpDropFactor objects.
 * Write outputs a bool flag for non-null, the count from d.Count, and every key followed by its
 * value encoded by ConfDungeonMoneyExpDropFactorSerializer. Read reverses this and returns null
 * when the flag is false. The untyped IConfigSerializer members forward to these static methods.
 */
using System;
namespace CALTAVIA.Generated
{
    // 序列化工具
    public class ObjectDictionary_Int32_ConfDungeonMoneyExpDropFactorSerializer : IConfigSerializer
    {
        // 属性
        public ConfigFieldInfo[] Fields { get { return null; } }
        // 方法
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            // A wrong runtime type fails here with InvalidCastException before anything is
            // written.
            Write(writer, (ObjectDictionary<System.Int32, ConfDungeonMoneyExpDropFactor>)o);
        }
        // 读取
        public static ObjectDictionary<System.Int32, ConfDungeonMoneyExpDropFactor> Read(System.IO.BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<System.Int32, ConfDungeonMoneyExpDropFactor> d;
            var count = o.ReadInt32();
            d = new ObjectDictionary<System.Int32, ConfDungeonMoneyExpDropFactor>(count, Singleton<Int32EqualityComparer>.Instance);
            for(int i=0; i<count; i++) {
                var key = o.ReadInt32();
                var value = ConfDungeonMoneyExpDropFactorSerializer.Read(o);
                d.Add(key, value);
            }
            return d;
        }
        // 写入
        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<System.Int32, ConfDungeonMoneyExpDropFactor> d)
        {
            o.Write(d != null);
            if (d == null) return;
            var count = d.Count;
            o.Write(count);
            // Key then value, matching the reads in Read's loop.
            foreach(var key in d.Keys) {
                o.Write(key);
                ConfDungeonMoneyExpDropFactorSerializer.Write(o, d[key]);
            }
        }
    }
}
