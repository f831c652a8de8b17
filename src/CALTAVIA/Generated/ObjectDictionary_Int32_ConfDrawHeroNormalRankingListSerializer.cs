/*
 * Converts an ObjectDictionary keyed by Int32 with ConfDrawHeroNormalRankingList values to and
 * from a binary stream. The layout is a bool saying whether the dictionary exists, the Int32 entry
 * count, then each key followed by its value. Write and LuaWrite share this framing and differ
 * only in calling the element serializer's Write or LuaWrite, and Read mirrors Write.
 */
using System;
namespace CALTAVIA.Generated
{
    // 序列化工具
    public class ObjectDictionary_Int32_ConfDrawHeroNormalRankingListSerializer : IConfigSerializer
    {
        /// <summary>
        /// The count is written before any entry so a reader knows how many key/value pairs to
        /// consume.
        /// </summary>
        public static void LuaWrite(System.IO.BinaryWriter o, ObjectDictionary<System.Int32, ConfDrawHeroNormalRankingList> d) {
            o.Write(d != null);
            if (d == null) return;
            var count = d.Count;
            o.Write(count);
            foreach(var key in d.Keys) {
                o.Write(key);
                ConfDrawHeroNormalRankingListSerializer.LuaWrite(o, d[key]);
            }
        }

        // 属性
        public ConfigFieldInfo[] Fields { get { return null; } }
        // 方法
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (ObjectDictionary<System.Int32, ConfDrawHeroNormalRankingList>)o);
        }
        // 读取
        public static ObjectDictionary<System.Int32, ConfDrawHeroNormalRankingList> Read(System.IO.BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<System.Int32, ConfDrawHeroNormalRankingList> d;
            var count = o.ReadInt32();
            // The constructor gets the count as its initial capacity along with the singleton
            // Int32 comparer, and the loop then adds one entry per pass.
            d = new ObjectDictionary<System.Int32, ConfDrawHeroNormalRankingList>(count, Singleton<Int32EqualityComparer>.Instance);
            for(int i=0; i<count; i++) {
                var key = o.ReadInt32();
                var value = ConfDrawHeroNormalRankingListSerializer.Read(o);
                d.Add(key, value);
            }
            return d;
        }
        // 写入
        public static void Write(System.IO.BinaryWriter o, ObjectDictionary<System.Int32, ConfDrawHeroNormalRankingList> d)
        {
            o.Write(d != null);
            if (d == null) return;
            var count = d.Count;
            o.Write(count);
            foreach(var key in d.Keys) {
                o.Write(key);
                ConfDrawHeroNormalRankingListSerializer.Write(o, d[key]);
            }
        }
    }
}
