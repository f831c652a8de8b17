/*
 * Serializes an ObjectDictionary of Int32 to ConfEidolonCumulatedCoinsDamage for config storage.
 * Write records a non-null bool, the entry count, and each key with its value from
 * ConfEidolonCumulatedCoinsDamageSerializer. Read checks the bool, reads the count, then reads
 * that many key/value pairs into a new dictionary.
 */
using System;
namespace CALTAVIA.Generated
{
    // 序列化工具
    public class ObjectDictionary_Int32_ConfEidolonCumulatedCoinsDamageSerializer : IConfigSerializer
    {
        // 属性
        public ConfigFieldInfo[] Fields { get { return null; } }
        // 方法
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (ObjectDictionary<System.Int32, ConfEidolonCumulatedCoinsDamage>)o);
        }
        // 读取
        public static ObjectDictionary<System.Int32, ConfEidolonCumulatedCoinsDamage> Read(System.IO.BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<System.Int32, ConfEidolonCumulatedCoinsDamage> d;
            var count = o.ReadInt32();
            // Uses the stored count as the starting capacity and the shared Int32EqualityComparer
            // instance for key lookup.
            d = new ObjectDictionary<System.Int32, ConfEidolonCumulatedCoinsDamage>(count, Singleton<Int32EqualityComparer>.Instance);
            for(int i=0; i<count; i++) {
                var key = o.ReadInt32();
                var value = ConfEidolonCumulatedCoinsDamageSerializer.Read(o);
                d.Add(key, value);
            }
            return d;
        }
        // 写入
        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<System.Int32, ConfEidolonCumulatedCoinsDamage> d)
        {
            o.Write(d != null);
            if (d == null) return;
            var count = d.Count;
            o.Write(count);
            // Example: an empty dictionary writes a true byte and a zero count and skips this
            // loop, and Read then returns an empty dictionary, not null.
            foreach(var key in d.Keys) {
                o.Write(key);
                ConfEidolonCumulatedCoinsDamageSerializer.Write(o, d[key]);
            }
        }
    }
}
