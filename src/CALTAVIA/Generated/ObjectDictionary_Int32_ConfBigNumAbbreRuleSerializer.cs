/*
 * Converts an int-keyed ObjectDictionary of ConfBigNumAbbreRule values to a stream of a presence
 * bool, an Int32 count, and key/value pairs, and back again. ConfBigNumAbbreRuleSerializer handles
 * each value. Read consumes fields in the order Write emits them.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    /// <summary>
    /// 序列化器
    /// </summary>
    public class ObjectDictionary_Int32_ConfBigNumAbbreRuleSerializer : IConfigSerializer
    {
        #region IConfigSerializer
        /// <summary>
        /// Null; no per-field metadata is exposed.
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
            // Returns null when the stream marks the dictionary as absent.
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<int, ConfBigNumAbbreRule>)o);
        }
        #endregion


        /// <summary>
        /// 反序列化ConfBigNumAbbreRule字典
        /// </summary>
        public static ObjectDictionary<int, ConfBigNumAbbreRule> Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<int, ConfBigNumAbbreRule> retObject = null;
            var cout = o.ReadInt32();
            // The count from the stream becomes the capacity; Int32EqualityComparer compares the
            // keys.
            retObject = new ObjectDictionary<int, ConfBigNumAbbreRule>(cout, Int32EqualityComparer.Instance);
            for (int i = 0; i < cout; i++)
            {
                var key = o.ReadInt32();
                var value = ConfBigNumAbbreRuleSerializer.Read(o);
                // Each pair is added as soon as its value has been read.
                retObject.Add(key, value);
            }
            return retObject;
        }

        /// <summary>
        /// 序列化ConfBigNumAbbreRule字典
        /// </summary>
        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfBigNumAbbreRule> d)
        {
            // A null dictionary costs one byte; a non-null one adds four count bytes before its
            // pairs.
            o.Write(d != null);
            if (d == null) return;

            var count = d.Count;
            o.Write(count);
            foreach (var key in d.Keys)
            {
                o.Write(key);
                ConfBigNumAbbreRuleSerializer.Write(o, d[key]);
            }
        }
    }
}
