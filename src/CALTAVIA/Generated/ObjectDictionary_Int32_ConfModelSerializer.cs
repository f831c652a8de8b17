/*
 * Encodes an int-keyed ObjectDictionary of ConfModel as bytes and decodes it again, passing each
 * value to ConfModelSerializer. Null and empty stay distinct: null is one false byte, while an
 * empty dictionary is a true byte followed by a zero count.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfModelSerializer : IConfigSerializer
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
            Write(writer, (ObjectDictionary<int, ConfModel>)o);
        }

        public static ObjectDictionary<int, ConfModel> Read(BinaryReader o)
        {
            if (!o.ReadBoolean())
                return null;
            ObjectDictionary<int, ConfModel> _d = null;
            int j = o.ReadInt32();
            _d = new ObjectDictionary<int, ConfModel>(j, Singleton<Int32EqualityComparer>.Instance);
            for (int _i = 0; _i < j; _i++)
            {
                // Each key is read before its value, the same order Write emits them in.
                int _ = o.ReadInt32();
                ConfModel __ = ConfModelSerializer.Read(o);
                _d.Add(_, __);
            }
            return _d;
        }

        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfModel> d)
        {
            o.Write(d != null);
            if (d == null)
                return;
            int __tmp_count = d.Count;
            o.Write(__tmp_count);
            // Each key is written and its value is then looked up with the indexer, so the pairs
            // follow the Keys enumeration order.
            foreach (var __tmp_k in d.Keys)
            {
                o.Write(__tmp_k);
                ConfModelSerializer.Write(o, d[__tmp_k]);
            }
        }
    }
}
