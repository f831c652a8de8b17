/*
 * Serializes an ObjectDictionary of int to ConfAugiteStar as a presence bool, an Int32 count, and
 * count key/value pairs, delegating values to ConfAugiteStarSerializer. Two writers share this
 * header and key order: Write calls the element's Write, and LuaWrite calls the element's
 * LuaWrite. The IConfigSerializer members forward to Read and Write only.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    /// <summary>
    /// 序列化器
    /// </summary>
    public class ObjectDictionary_Int32_ConfAugiteStarSerializer : IConfigSerializer
    {
        #region IConfigSerializer
        /// <summary>
        /// No field metadata; the getter yields null.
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
            // Returns the result boxed, or null if the flag read first is false.
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<int, ConfAugiteStar>)o);
        }
        #endregion


        /// <summary>
        /// 反序列化ConfAugiteStar字典
        /// </summary>
        public static ObjectDictionary<int, ConfAugiteStar> Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<int, ConfAugiteStar> retObject = null;
            var cout = o.ReadInt32();
            // Presized from the count; a count of 4 produces four key reads and four value reads.
            retObject = new ObjectDictionary<int, ConfAugiteStar>(cout, Int32EqualityComparer.Instance);
            for (int i = 0; i < cout; i++)
            {
                var key = o.ReadInt32();
                var value = ConfAugiteStarSerializer.Read(o);
                // A key is read before its value each time, matching the order the writers emit.
                retObject.Add(key, value);
            }
            return retObject;
        }

        /// <summary>
        /// 序列化ConfAugiteStar字典
        /// </summary>
        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfAugiteStar> d)
        {
            // True is written for every non-null dictionary, empty included.
            o.Write(d != null);
            if (d == null) return;

            var count = d.Count;
            o.Write(count);
            foreach (var key in d.Keys)
            {
                o.Write(key);
                ConfAugiteStarSerializer.Write(o, d[key]);
            }
        }

        #region Lua序列化辅助
        /// <summary>
        /// Lua序列化辅助
        /// </summary>
        public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfAugiteStar> d)
        {
            // Header identical to Write: one flag byte, then four count bytes if the dictionary is
            // non-null.
            o.Write(d != null);
            if (d == null) return;

            var count = d.Count;
            o.Write(count);
            foreach (var key in d.Keys)
            {
                o.Write(key);
                // Values go through ConfAugiteStarSerializer.LuaWrite instead of Write; everything
                // else matches Write.
                ConfAugiteStarSerializer.LuaWrite(o, d[key]);
            }
        }
        #endregion
    }
}
