/*
 * Reads and writes an int-to-ConfArenaHighRankingReward ObjectDictionary in a fixed binary order:
 * a bool for non-null, an Int32 count, then for each entry its Int32 key and the value's bytes
 * from ConfArenaHighRankingRewardSerializer. The interface members simply route to the static
 * methods of the same name.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    /// <summary>
    /// 序列化器
    /// </summary>
    public class ObjectDictionary_Int32_ConfArenaHighRankingRewardSerializer : IConfigSerializer
    {
        #region IConfigSerializer
        /// <summary>
        /// Null here; no field list accompanies this dictionary type.
        /// </summary>
        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }
        }

        object IConfigSerializer.Read(BinaryReader reader)
        {
            // Returns the typed dictionary boxed as object, or null when the stream's flag is
            // false.
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<int, ConfArenaHighRankingReward>)o);
        }
        #endregion


        /// <summary>
        /// 反序列化ConfArenaHighRankingReward字典
        /// </summary>
        public static ObjectDictionary<int, ConfArenaHighRankingReward> Read(BinaryReader o)
        {
            // The flag comes first; when it is false, nothing else belongs to this dictionary in
            // the stream.
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<int, ConfArenaHighRankingReward> retObject = null;
            var cout = o.ReadInt32();
            // Keys use Int32EqualityComparer, and the stream count is the initial capacity.
            retObject = new ObjectDictionary<int, ConfArenaHighRankingReward>(cout, Int32EqualityComparer.Instance);
            for (int i = 0; i < cout; i++)
            {
                var key = o.ReadInt32();
                var value = ConfArenaHighRankingRewardSerializer.Read(o);
                retObject.Add(key, value);
            }
            return retObject;
        }

        /// <summary>
        /// 序列化ConfArenaHighRankingReward字典
        /// </summary>
        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfArenaHighRankingReward> d)
        {
            // Writes true for any non-null dictionary, including an empty one, so empty and null
            // survive a round trip distinctly.
            o.Write(d != null);
            if (d == null) return;

            var count = d.Count;
            o.Write(count);
            foreach (var key in d.Keys)
            {
                o.Write(key);
                // The value is looked up by key inside the key loop, pairing each key with its own
                // value in the stream.
                ConfArenaHighRankingRewardSerializer.Write(o, d[key]);
            }
        }
    }
}
