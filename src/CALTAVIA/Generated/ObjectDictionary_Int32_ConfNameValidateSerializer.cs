/*
 * Turns an int-keyed ObjectDictionary of ConfNameValidate into bytes and back, relying on
 * ConfNameValidateSerializer for each value. Write emits a flag, the count and every key with its
 * value, and Read rebuilds the dictionary from that sequence.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfNameValidateSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }

        /// <summary>
        /// Wraps the typed static Read and returns its result as object for interface callers.
        /// </summary>
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<int, ConfNameValidate>)o);
        }

        public static ObjectDictionary<int, ConfNameValidate> Read(BinaryReader o)
        {
            if (!o.ReadBoolean())
                return null;
            ObjectDictionary<int, ConfNameValidate> _d = null;
            // A zero count builds an empty dictionary and reads no pairs, unlike a false flag,
            // which returns null.
            int j = o.ReadInt32();
            _d = new ObjectDictionary<int, ConfNameValidate>(j, Singleton<Int32EqualityComparer>.Instance);
            for (int _i = 0; _i < j; _i++)
            {
                int _ = o.ReadInt32();
                ConfNameValidate __ = ConfNameValidateSerializer.Read(o);
                _d.Add(_, __);
            }
            return _d;
        }

        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfNameValidate> d)
        {
            o.Write(d != null);
            if (d == null)
                return;
            int __tmp_count = d.Count;
            o.Write(__tmp_count);
            foreach (var __tmp_k in d.Keys)
            {
                o.Write(__tmp_k);
                ConfNameValidateSerializer.Write(o, d[__tmp_k]);
            }
        }
    }
}
