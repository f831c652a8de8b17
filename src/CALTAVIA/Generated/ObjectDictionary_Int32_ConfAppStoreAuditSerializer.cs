/*
 * Writes an int-keyed ObjectDictionary of ConfAppStoreAudit values to binary and reads it back,
 * with ConfAppStoreAuditSerializer handling each value. Write and LuaWrite share one header of a
 * bool presence flag and an Int32 count, followed by key/value pairs. They differ only in which
 * element method writes each value. Read mirrors the Write layout field for field.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    /// <summary>
    /// 序列化器
    /// </summary>
    public class ObjectDictionary_Int32_ConfAppStoreAuditSerializer : IConfigSerializer
    {
        #region IConfigSerializer
        /// <summary>
        /// Always null: no field metadata is exposed for this dictionary type.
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
            // A null o casts fine and reaches Write, which records only the false flag.
            Write(writer, (ObjectDictionary<int, ConfAppStoreAudit>)o);
        }
        #endregion


        /// <summary>
        /// 反序列化ConfAppStoreAudit字典
        /// </summary>
        public static ObjectDictionary<int, ConfAppStoreAudit> Read(BinaryReader o)
        {
            // A false flag returns null before any count is read, which keeps a null dictionary
            // distinct from an empty one.
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<int, ConfAppStoreAudit> retObject = null;
            var cout = o.ReadInt32();
            retObject = new ObjectDictionary<int, ConfAppStoreAudit>(cout, Int32EqualityComparer.Instance);
            for (int i = 0; i < cout; i++)
            {
                var key = o.ReadInt32();
                var value = ConfAppStoreAuditSerializer.Read(o);
                retObject.Add(key, value);
            }
            return retObject;
        }

        /// <summary>
        /// 序列化ConfAppStoreAudit字典
        /// </summary>
        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfAppStoreAudit> d)
        {
            o.Write(d != null);
            if (d == null) return;

            var count = d.Count;
            o.Write(count);
            // Pairs are written in the order Keys enumerates them, and Read adds them back in that
            // same stream order.
            foreach (var key in d.Keys)
            {
                o.Write(key);
                ConfAppStoreAuditSerializer.Write(o, d[key]);
            }
        }

        #region Lua序列化辅助
        /// <summary>
        /// Lua序列化辅助
        /// </summary>
        public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfAppStoreAudit> d)
        {
            // The header matches Write, so a null dictionary costs one byte and a two-entry one
            // costs five header bytes (1-byte bool, 4-byte int) before its pairs.
            o.Write(d != null);
            if (d == null) return;

            var count = d.Count;
            o.Write(count);
            foreach (var key in d.Keys)
            {
                o.Write(key);
                // Only this element call differs from Write, so the value bytes are whatever
                // ConfAppStoreAuditSerializer.LuaWrite emits.
                ConfAppStoreAuditSerializer.LuaWrite(o, d[key]);
            }
        }
        #endregion
    }
}
