/*
 * Converts an int-keyed ObjectDictionary of ConfAlertMessage values to and from binary. The layout
 * is a bool presence flag, then an Int32 count, then each key followed by whatever
 * ConfAlertMessageSerializer writes for its value. Read takes these fields in the same order Write
 * emits them, so the two must change together.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    /// <summary>
    /// 序列化器
    /// </summary>
    public class ObjectDictionary_Int32_ConfAlertMessageSerializer : IConfigSerializer
    {
        #region IConfigSerializer
        /// <summary>
        /// Returns null, so this serializer offers no per-field description of the dictionary.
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
            // The explicit cast throws InvalidCastException if o is another type; a null o passes
            // the cast and is written as a lone false flag.
            Write(writer, (ObjectDictionary<int, ConfAlertMessage>)o);
        }
        #endregion


        /// <summary>
        /// 反序列化ConfAlertMessage字典
        /// </summary>
        public static ObjectDictionary<int, ConfAlertMessage> Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<int, ConfAlertMessage> retObject = null;
            var cout = o.ReadInt32();
            // The count read from the stream presizes the dictionary, and keys are compared
            // through Int32EqualityComparer.
            retObject = new ObjectDictionary<int, ConfAlertMessage>(cout, Int32EqualityComparer.Instance);
            for (int i = 0; i < cout; i++)
            {
                var key = o.ReadInt32();
                var value = ConfAlertMessageSerializer.Read(o);
                retObject.Add(key, value);
            }
            return retObject;
        }

        /// <summary>
        /// 序列化ConfAlertMessage字典
        /// </summary>
        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfAlertMessage> d)
        {
            o.Write(d != null);
            if (d == null) return;

            var count = d.Count;
            o.Write(count);
            // An empty dictionary still writes true and a count of 0, so Read gives back an empty
            // dictionary rather than null.
            foreach (var key in d.Keys)
            {
                o.Write(key);
                ConfAlertMessageSerializer.Write(o, d[key]);
            }
        }
    }
}
