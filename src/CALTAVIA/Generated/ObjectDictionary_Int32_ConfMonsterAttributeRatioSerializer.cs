/*
 * Serializes an int-keyed ObjectDictionary of ConfMonsterAttributeRatio in both directions, with
 * ConfMonsterAttributeRatioSerializer covering each value. The static Read and Write hold the
 * format, and the explicit IConfigSerializer members wrap them for untyped callers.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfMonsterAttributeRatioSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }

        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<int, ConfMonsterAttributeRatio>)o);
        }

        /// <summary>
        /// Example: the bytes 01, then 02 00 00 00, then two key and value groups produce a
        /// dictionary with two entries; a leading 00 stops at null.
        /// </summary>
        public static ObjectDictionary<int, ConfMonsterAttributeRatio> Read(BinaryReader o)
        {
            if (!o.ReadBoolean())
                return null;
            ObjectDictionary<int, ConfMonsterAttributeRatio> _d = null;
            int j = o.ReadInt32();
            _d = new ObjectDictionary<int, ConfMonsterAttributeRatio>(j, Singleton<Int32EqualityComparer>.Instance);
            for (int _i = 0; _i < j; _i++)
            {
                int _ = o.ReadInt32();
                ConfMonsterAttributeRatio __ = ConfMonsterAttributeRatioSerializer.Read(o);
                _d.Add(_, __);
            }
            return _d;
        }

        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfMonsterAttributeRatio> d)
        {
            o.Write(d != null);
            if (d == null)
                return;
            int __tmp_count = d.Count;
            o.Write(__tmp_count);
            foreach (var __tmp_k in d.Keys)
            {
                o.Write(__tmp_k);
                ConfMonsterAttributeRatioSerializer.Write(o, d[__tmp_k]);
            }
        }
    }
}
