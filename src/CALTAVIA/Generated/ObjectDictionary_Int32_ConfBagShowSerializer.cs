/*
 * Serializes an int-keyed ObjectDictionary of ConfBagShow values. Write and LuaWrite both emit a
 * bool presence flag, an Int32 count, and then key/value pairs, and differ only in whether each
 * value goes through ConfBagShowSerializer.Write or ConfBagShowSerializer.LuaWrite. Read reverses
 * the Write format, and the interface members forward to Read and Write.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    /// <summary>
    /// 序列化器
    /// </summary>
    public class ObjectDictionary_Int32_ConfBagShowSerializer : IConfigSerializer
    {
        #region IConfigSerializer
        /// <summary>
        /// Always returns null; no fields are reported.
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
            // Yields null when the leading flag is false, otherwise the filled dictionary.
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<int, ConfBagShow>)o);
        }
        #endregion


        /// <summary>
        /// 反序列化ConfBagShow字典
        /// </summary>
        public static ObjectDictionary<int, ConfBagShow> Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<int, ConfBagShow> retObject = null;
            var cout = o.ReadInt32();
            // The count presizes the dictionary; with a count of 0, the loop never runs and an
            // empty dictionary is returned.
            retObject = new ObjectDictionary<int, ConfBagShow>(cout, Int32EqualityComparer.Instance);
            for (int i = 0; i < cout; i++)
            {
                var key = o.ReadInt32();
                var value = ConfBagShowSerializer.Read(o);
                // Values are added in stream order, one key/value pair per iteration.
                retObject.Add(key, value);
            }
            return retObject;
        }

        /// <summary>
        /// 序列化ConfBagShow字典
        /// </summary>
        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfBagShow> d)
        {
            o.Write(d != null);
            if (d == null) return;

            // Count is captured before enumerating Keys and written ahead of the pairs.
            var count = d.Count;
            o.Write(count);
            foreach (var key in d.Keys)
            {
                o.Write(key);
                ConfBagShowSerializer.Write(o, d[key]);
            }
        }

        #region Lua序列化辅助
        /// <summary>
        /// Lua序列化辅助
        /// </summary>
        public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfBagShow> d)
        {
            // Same header as Write: a two-entry dictionary begins with 01 followed by 02 00 00 00.
            o.Write(d != null);
            if (d == null) return;

            var count = d.Count;
            o.Write(count);
            foreach (var key in d.Keys)
            {
                o.Write(key);
                // The only difference from Write: values go through
                // ConfBagShowSerializer.LuaWrite.
                ConfBagShowSerializer.LuaWrite(o, d[key]);
            }
        }
        #endregion
    }
}
