/*
 * Round-trips an ObjectDictionary of int to ConfBountyMissionBonusOfLevel through binary streams.
 * The layout is a presence bool, an Int32 count, and then key/value pairs, with values encoded by
 * ConfBountyMissionBonusOfLevelSerializer. Read mirrors Write field by field, and the
 * IConfigSerializer members forward to the two static methods.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    /// <summary>
    /// 序列化器
    /// </summary>
    public class ObjectDictionary_Int32_ConfBountyMissionBonusOfLevelSerializer : IConfigSerializer
    {
        #region IConfigSerializer
        /// <summary>
        /// Always null for this dictionary serializer.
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
            // The cast fixes the expected type; a mismatched object throws before any bytes are
            // written.
            Write(writer, (ObjectDictionary<int, ConfBountyMissionBonusOfLevel>)o);
        }
        #endregion


        /// <summary>
        /// 反序列化ConfBountyMissionBonusOfLevel字典
        /// </summary>
        public static ObjectDictionary<int, ConfBountyMissionBonusOfLevel> Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<int, ConfBountyMissionBonusOfLevel> retObject = null;
            var cout = o.ReadInt32();
            // Uses the read count as capacity and compares keys with Int32EqualityComparer.
            retObject = new ObjectDictionary<int, ConfBountyMissionBonusOfLevel>(cout, Int32EqualityComparer.Instance);
            for (int i = 0; i < cout; i++)
            {
                var key = o.ReadInt32();
                var value = ConfBountyMissionBonusOfLevelSerializer.Read(o);
                // The key and value are read in that order on every iteration, matching the order
                // Write uses.
                retObject.Add(key, value);
            }
            return retObject;
        }

        /// <summary>
        /// 序列化ConfBountyMissionBonusOfLevel字典
        /// </summary>
        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfBountyMissionBonusOfLevel> d)
        {
            // Non-null, even if empty, writes true, so Read can tell an empty dictionary from
            // null.
            o.Write(d != null);
            if (d == null) return;

            var count = d.Count;
            o.Write(count);
            foreach (var key in d.Keys)
            {
                o.Write(key);
                // Each value is written by ConfBountyMissionBonusOfLevelSerializer directly after
                // its key.
                ConfBountyMissionBonusOfLevelSerializer.Write(o, d[key]);
            }
        }
    }
}
