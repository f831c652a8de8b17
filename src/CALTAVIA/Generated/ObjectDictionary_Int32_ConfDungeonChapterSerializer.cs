/*
 * Binary serializer for an ObjectDictionary of Int32 to ConfDungeonChapter, exposed both through
 * the untyped IConfigSerializer members and through static typed Read and Write. The typed methods
 * do the work, and each value is handed to ConfDungeonChapterSerializer right after its Int32 key.
 */
using System;
namespace CALTAVIA.Generated
{
    // 序列化工具
    public class ObjectDictionary_Int32_ConfDungeonChapterSerializer : IConfigSerializer
    {
        // 属性
        public ConfigFieldInfo[] Fields { get { return null; } }
        // 方法
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (ObjectDictionary<System.Int32, ConfDungeonChapter>)o);
        }
        // 读取
        public static ObjectDictionary<System.Int32, ConfDungeonChapter> Read(System.IO.BinaryReader o)
        {
            // A leading false byte stands for a null dictionary and ends the read.
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<System.Int32, ConfDungeonChapter> d;
            var count = o.ReadInt32();
            d = new ObjectDictionary<System.Int32, ConfDungeonChapter>(count, Singleton<Int32EqualityComparer>.Instance);
            for(int i=0; i<count; i++) {
                var key = o.ReadInt32();
                var value = ConfDungeonChapterSerializer.Read(o);
                d.Add(key, value);
            }
            return d;
        }
        // 写入
        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<System.Int32, ConfDungeonChapter> d)
        {
            o.Write(d != null);
            if (d == null) return;
            var count = d.Count;
            o.Write(count);
            // Example: an empty dictionary produces a true byte and a zero count, and this loop
            // writes nothing.
            foreach(var key in d.Keys) {
                o.Write(key);
                ConfDungeonChapterSerializer.Write(o, d[key]);
            }
        }
    }
}
