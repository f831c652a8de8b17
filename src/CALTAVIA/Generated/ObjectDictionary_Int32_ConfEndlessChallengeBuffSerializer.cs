/*
 * Reads and writes an ObjectDictionary from Int32 keys to ConfEndlessChallengeBuff values in a
 * binary stream. Write emits a bool for non-null, then the Int32 count, then the key and value for
 * each entry, with ConfEndlessChallengeBuffSerializer encoding the value. Read consumes the same
 * fields in order and rebuilds the dictionary.
 */
using System;
namespace CALTAVIA.Generated
{
    // 序列化工具
    public class ObjectDictionary_Int32_ConfEndlessChallengeBuffSerializer : IConfigSerializer
    {
        // 属性
        public ConfigFieldInfo[] Fields { get { return null; } }
        // 方法
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            // Null passes the cast; other types throw InvalidCastException.
            Write(writer, (ObjectDictionary<System.Int32, ConfEndlessChallengeBuff>)o);
        }
        // 读取
        public static ObjectDictionary<System.Int32, ConfEndlessChallengeBuff> Read(System.IO.BinaryReader o)
        {
            // False marks a dictionary written as null, and nothing else follows it.
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<System.Int32, ConfEndlessChallengeBuff> d;
            var count = o.ReadInt32();
            d = new ObjectDictionary<System.Int32, ConfEndlessChallengeBuff>(count, Singleton<Int32EqualityComparer>.Instance);
            for(int i=0; i<count; i++) {
                var key = o.ReadInt32();
                var value = ConfEndlessChallengeBuffSerializer.Read(o);
                d.Add(key, value);
            }
            return d;
        }
        // 写入
        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<System.Int32, ConfEndlessChallengeBuff> d)
        {
            o.Write(d != null);
            if (d == null) return;
            var count = d.Count;
            o.Write(count);
            // Each key precedes its value, the order Read's loop expects.
            foreach(var key in d.Keys) {
                o.Write(key);
                ConfEndlessChallengeBuffSerializer.Write(o, d[key]);
            }
        }
    }
}
