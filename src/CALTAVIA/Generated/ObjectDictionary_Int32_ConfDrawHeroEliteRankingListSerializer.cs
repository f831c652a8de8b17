/*
 * Reads and writes an ObjectDictionary of Int32 keys to ConfDrawHeroEliteRankingList values
 * through a BinaryReader and BinaryWriter. Both writers lay out a presence bool, an Int32 count
 * and key/value pairs. LuaWrite differs from Write only in passing each value to the element
 * serializer's LuaWrite, and Read mirrors Write.
 */
using System;
namespace CALTAVIA.Generated
{
    // 序列化工具
    public class ObjectDictionary_Int32_ConfDrawHeroEliteRankingListSerializer : IConfigSerializer
    {
        /// <summary>
        /// For a null dictionary the output is one false byte; for an empty one it is a true byte
        /// followed by a zero count.
        /// </summary>
        public static void LuaWrite(System.IO.BinaryWriter o, ObjectDictionary<System.Int32, ConfDrawHeroEliteRankingList> d) {
            o.Write(d != null);
            if (d == null) return;
            var count = d.Count;
            o.Write(count);
            foreach(var key in d.Keys) {
                o.Write(key);
                ConfDrawHeroEliteRankingListSerializer.LuaWrite(o, d[key]);
            }
        }

        // 属性
        public ConfigFieldInfo[] Fields { get { return null; } }
        // 方法
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (ObjectDictionary<System.Int32, ConfDrawHeroEliteRankingList>)o);
        }
        // 读取
        public static ObjectDictionary<System.Int32, ConfDrawHeroEliteRankingList> Read(System.IO.BinaryReader o)
        {
            // Returns null without reading further when the flag is false, matching a null passed
            // to Write.
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<System.Int32, ConfDrawHeroEliteRankingList> d;
            var count = o.ReadInt32();
            d = new ObjectDictionary<System.Int32, ConfDrawHeroEliteRankingList>(count, Singleton<Int32EqualityComparer>.Instance);
            for(int i=0; i<count; i++) {
                var key = o.ReadInt32();
                var value = ConfDrawHeroEliteRankingListSerializer.Read(o);
                d.Add(key, value);
            }
            return d;
        }
        // 写入
        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<System.Int32, ConfDrawHeroEliteRankingList> d)
        {
            o.Write(d != null);
            if (d == null) return;
            var count = d.Count;
            o.Write(count);
            // Each key goes out before its value, the order Read expects.
            foreach(var key in d.Keys) {
                o.Write(key);
                ConfDrawHeroEliteRankingListSerializer.Write(o, d[key]);
            }
        }
    }
}
