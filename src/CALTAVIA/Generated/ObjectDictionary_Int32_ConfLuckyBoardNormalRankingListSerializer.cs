/*
 * Serializes an int-keyed ObjectDictionary of ConfLuckyBoardNormalRankingList values, with
 * ConfLuckyBoardNormalRankingListSerializer handling each value. Write and LuaWrite share one
 * framing, and Read parses what Write emits, so the two must change together.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfLuckyBoardNormalRankingListSerializer : IConfigSerializer
    {
        public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfLuckyBoardNormalRankingList> d)
        {
            o.Write(d != null);
            if (d == null)
                return;
            int __tmp_count = d.Count;
            o.Write(__tmp_count);
            foreach (var __tmp_k in d.Keys)
            {
                o.Write(__tmp_k);
                ConfLuckyBoardNormalRankingListSerializer.LuaWrite(o, d[__tmp_k]);
            }
        }

        /// <summary>
        /// Returns null, so this serializer reports no field metadata.
        /// </summary>
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }

        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        /// <summary>
        /// A value of any other type makes the cast throw InvalidCastException; null casts cleanly
        /// and is written as a single false byte.
        /// </summary>
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<int, ConfLuckyBoardNormalRankingList>)o);
        }

        /// <summary>
        /// Reads the flag first and returns null on false. Otherwise the count drives both the
        /// initial capacity and the loop, and a count of zero reads no pairs and returns an empty
        /// dictionary.
        /// </summary>
        public static ObjectDictionary<int, ConfLuckyBoardNormalRankingList> Read(BinaryReader o)
        {
            if (!o.ReadBoolean())
                return null;
            ObjectDictionary<int, ConfLuckyBoardNormalRankingList> _d = null;
            int j = o.ReadInt32();
            _d = new ObjectDictionary<int, ConfLuckyBoardNormalRankingList>(j, Singleton<Int32EqualityComparer>.Instance);
            for (int _i = 0; _i < j; _i++)
            {
                // Key before value, matching the order Write uses; swapping them would misalign
                // every later read.
                int _ = o.ReadInt32();
                ConfLuckyBoardNormalRankingList __ = ConfLuckyBoardNormalRankingListSerializer.Read(o);
                _d.Add(_, __);
            }
            return _d;
        }

        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfLuckyBoardNormalRankingList> d)
        {
            o.Write(d != null);
            if (d == null)
                return;
            int __tmp_count = d.Count;
            o.Write(__tmp_count);
            foreach (var __tmp_k in d.Keys)
            {
                o.Write(__tmp_k);
                ConfLuckyBoardNormalRankingListSerializer.Write(o, d[__tmp_k]);
            }
        }
    }
}
