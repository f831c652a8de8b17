/*
 * Turns an int-keyed ObjectDictionary of ConfLuckyBoardEliteRankingList values into bytes and
 * back, handing each value to ConfLuckyBoardEliteRankingListSerializer. Every writer emits a
 * presence flag, then an Int32 count, then key and value pairs. Read consumes the layout that
 * Write produces, and the IConfigSerializer members forward to the static methods.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfLuckyBoardEliteRankingListSerializer : IConfigSerializer
    {
        /// <summary>
        /// Uses the same flag, count and key framing as Write; only the value bytes come from the
        /// element's LuaWrite instead.
        /// </summary>
        public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfLuckyBoardEliteRankingList> d)
        {
            o.Write(d != null);
            if (d == null)
                return;
            int __tmp_count = d.Count;
            o.Write(__tmp_count);
            foreach (var __tmp_k in d.Keys)
            {
                o.Write(__tmp_k);
                ConfLuckyBoardEliteRankingListSerializer.LuaWrite(o, d[__tmp_k]);
            }
        }

        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }

        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<int, ConfLuckyBoardEliteRankingList>)o);
        }

        public static ObjectDictionary<int, ConfLuckyBoardEliteRankingList> Read(BinaryReader o)
        {
            if (!o.ReadBoolean())
                return null;
            ObjectDictionary<int, ConfLuckyBoardEliteRankingList> _d = null;
            int j = o.ReadInt32();
            _d = new ObjectDictionary<int, ConfLuckyBoardEliteRankingList>(j, Singleton<Int32EqualityComparer>.Instance);
            for (int _i = 0; _i < j; _i++)
            {
                int _ = o.ReadInt32();
                ConfLuckyBoardEliteRankingList __ = ConfLuckyBoardEliteRankingListSerializer.Read(o);
                _d.Add(_, __);
            }
            return _d;
        }

        /// <summary>
        /// Example: a dictionary holding only key 5 writes 01, then the count 01 00 00 00, then the
        /// key 05 00 00 00, then the value's bytes; null writes just 00.
        /// </summary>
        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfLuckyBoardEliteRankingList> d)
        {
            o.Write(d != null);
            if (d == null)
                return;
            int __tmp_count = d.Count;
            o.Write(__tmp_count);
            foreach (var __tmp_k in d.Keys)
            {
                o.Write(__tmp_k);
                ConfLuckyBoardEliteRankingListSerializer.Write(o, d[__tmp_k]);
            }
        }
    }
}
