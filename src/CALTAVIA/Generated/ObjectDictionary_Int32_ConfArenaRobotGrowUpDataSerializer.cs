/*
 * Round-trips an ObjectDictionary of int keys and ConfArenaRobotGrowUpData values through
 * BinaryReader and BinaryWriter. The stream holds a presence flag, a count, and then alternating
 * Int32 keys and element data produced by ConfArenaRobotGrowUpDataSerializer. The
 * IConfigSerializer members wrap the typed static Read and Write.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    /// <summary>
    /// 序列化器
    /// </summary>
    public class ObjectDictionary_Int32_ConfArenaRobotGrowUpDataSerializer : IConfigSerializer
    {
        #region IConfigSerializer
        /// <summary>
        /// Returns null rather than a field array.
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
            // Throws InvalidCastException for an object that is not this dictionary type; null is
            // allowed.
            Write(writer, (ObjectDictionary<int, ConfArenaRobotGrowUpData>)o);
        }
        #endregion


        /// <summary>
        /// 反序列化ConfArenaRobotGrowUpData字典
        /// </summary>
        public static ObjectDictionary<int, ConfArenaRobotGrowUpData> Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<int, ConfArenaRobotGrowUpData> retObject = null;
            // The count is read only after a true flag; a dictionary of two entries has header
            // bytes 01 then 02 00 00 00 in little-endian order.
            var cout = o.ReadInt32();
            retObject = new ObjectDictionary<int, ConfArenaRobotGrowUpData>(cout, Int32EqualityComparer.Instance);
            for (int i = 0; i < cout; i++)
            {
                var key = o.ReadInt32();
                var value = ConfArenaRobotGrowUpDataSerializer.Read(o);
                // Entries are added in stream order with one key read per iteration.
                retObject.Add(key, value);
            }
            return retObject;
        }

        /// <summary>
        /// 序列化ConfArenaRobotGrowUpData字典
        /// </summary>
        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfArenaRobotGrowUpData> d)
        {
            o.Write(d != null);
            if (d == null) return;

            // Count is taken once, before the keys are enumerated.
            var count = d.Count;
            o.Write(count);
            foreach (var key in d.Keys)
            {
                o.Write(key);
                ConfArenaRobotGrowUpDataSerializer.Write(o, d[key]);
            }
        }
    }
}
