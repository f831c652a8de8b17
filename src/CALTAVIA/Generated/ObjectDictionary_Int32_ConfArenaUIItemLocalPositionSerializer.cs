/*
 * Encodes an int-keyed ObjectDictionary of ConfArenaUIItemLocalPosition values as a bool presence
 * flag, an Int32 count and then each key followed by its value.
 * ConfArenaUIItemLocalPositionSerializer reads and writes each value, and the explicit interface
 * methods pass straight through to the static pair.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    /// <summary>
    /// 序列化器
    /// </summary>
    public class ObjectDictionary_Int32_ConfArenaUIItemLocalPositionSerializer : IConfigSerializer
    {
        #region IConfigSerializer
        /// <summary>
        /// No field metadata: the getter always returns null.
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
            // The cast fixes the element type; passing a dictionary with a different value type
            // throws.
            Write(writer, (ObjectDictionary<int, ConfArenaUIItemLocalPosition>)o);
        }
        #endregion


        /// <summary>
        /// 反序列化ConfArenaUIItemLocalPosition字典
        /// </summary>
        public static ObjectDictionary<int, ConfArenaUIItemLocalPosition> Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<int, ConfArenaUIItemLocalPosition> retObject = null;
            var cout = o.ReadInt32();
            // Capacity comes from the stored count, and keys are matched with
            // Int32EqualityComparer.
            retObject = new ObjectDictionary<int, ConfArenaUIItemLocalPosition>(cout, Int32EqualityComparer.Instance);
            for (int i = 0; i < cout; i++)
            {
                var key = o.ReadInt32();
                var value = ConfArenaUIItemLocalPositionSerializer.Read(o);
                // Read relies on the element serializer consuming exactly one value's bytes,
                // because the next iteration starts at the next key.
                retObject.Add(key, value);
            }
            return retObject;
        }

        /// <summary>
        /// 序列化ConfArenaUIItemLocalPosition字典
        /// </summary>
        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfArenaUIItemLocalPosition> d)
        {
            // Null writes a single false byte and stops, so a null dictionary needs one byte.
            o.Write(d != null);
            if (d == null) return;

            var count = d.Count;
            o.Write(count);
            foreach (var key in d.Keys)
            {
                o.Write(key);
                // Each key is written immediately before its value, matching the key-then-value
                // order Read expects.
                ConfArenaUIItemLocalPositionSerializer.Write(o, d[key]);
            }
        }
    }
}
