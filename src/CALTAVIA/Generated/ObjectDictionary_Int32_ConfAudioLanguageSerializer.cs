/*
 * Serializes an ObjectDictionary from int keys to ConfAudioLanguage values as a non-null flag, an
 * Int32 count, and then key/value pairs. ConfAudioLanguageSerializer encodes each value, and the
 * IConfigSerializer members forward to the typed static methods.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    /// <summary>
    /// 序列化器
    /// </summary>
    public class ObjectDictionary_Int32_ConfAudioLanguageSerializer : IConfigSerializer
    {
        #region IConfigSerializer
        /// <summary>
        /// Always null, so no field layout is published for this dictionary.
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
            // A null o casts without error and is written as just a false flag.
            Write(writer, (ObjectDictionary<int, ConfAudioLanguage>)o);
        }
        #endregion


        /// <summary>
        /// 反序列化ConfAudioLanguage字典
        /// </summary>
        public static ObjectDictionary<int, ConfAudioLanguage> Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<int, ConfAudioLanguage> retObject = null;
            // Read only when the flag was true; for a count of 0 the loop is skipped and an empty
            // dictionary is returned.
            var cout = o.ReadInt32();
            retObject = new ObjectDictionary<int, ConfAudioLanguage>(cout, Int32EqualityComparer.Instance);
            for (int i = 0; i < cout; i++)
            {
                var key = o.ReadInt32();
                var value = ConfAudioLanguageSerializer.Read(o);
                // Values are added in the same order in which they appear in the stream.
                retObject.Add(key, value);
            }
            return retObject;
        }

        /// <summary>
        /// 序列化ConfAudioLanguage字典
        /// </summary>
        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfAudioLanguage> d)
        {
            o.Write(d != null);
            if (d == null) return;

            // The count is written ahead of the pairs, which is the only way Read knows where the
            // dictionary ends.
            var count = d.Count;
            o.Write(count);
            foreach (var key in d.Keys)
            {
                o.Write(key);
                ConfAudioLanguageSerializer.Write(o, d[key]);
            }
        }
    }
}
