/*
 * Serializes an ObjectDictionary from int to ConfArenaEveryDayReward as a presence bool, an Int32
 * entry count, and then key/value pairs, delegating each value to
 * ConfArenaEveryDayRewardSerializer. The static Read and Write do the work, and the explicit
 * IConfigSerializer members only forward to them.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    /// <summary>
    /// 序列化器
    /// </summary>
    public class ObjectDictionary_Int32_ConfArenaEveryDayRewardSerializer : IConfigSerializer
    {
        #region IConfigSerializer
        /// <summary>
        /// Returns null; this dictionary serializer describes no fields.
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
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            // Casting a value of any other type throws here, before anything is written to the
            // stream.
            Write(writer, (ObjectDictionary<int, ConfArenaEveryDayReward>)o);
        }
        #endregion


        /// <summary>
        /// 反序列化ConfArenaEveryDayReward字典
        /// </summary>
        public static ObjectDictionary<int, ConfArenaEveryDayReward> Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<int, ConfArenaEveryDayReward> retObject = null;
            var cout = o.ReadInt32();
            // Presized to the stored count; for example, a count of 3 makes three reads of an
            // Int32 key plus a value.
            retObject = new ObjectDictionary<int, ConfArenaEveryDayReward>(cout, Int32EqualityComparer.Instance);
            for (int i = 0; i < cout; i++)
            {
                var key = o.ReadInt32();
                var value = ConfArenaEveryDayRewardSerializer.Read(o);
                // Each value is fully read before Add, so a value that reads too many or too few
                // bytes shifts every later key.
                retObject.Add(key, value);
            }
            return retObject;
        }

        /// <summary>
        /// 序列化ConfArenaEveryDayReward字典
        /// </summary>
        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfArenaEveryDayReward> d)
        {
            o.Write(d != null);
            if (d == null) return;

            // The count is written before the loop, so Read knows how many pairs follow without
            // needing an end marker.
            var count = d.Count;
            o.Write(count);
            foreach (var key in d.Keys)
            {
                o.Write(key);
                ConfArenaEveryDayRewardSerializer.Write(o, d[key]);
            }
        }
    }
}
