/*
 * Binary serializer for an int-keyed ObjectDictionary of ConfNPCPreloadItem, with
 * ConfNPCPreloadItemSerializer handling each value. A presence flag precedes an Int32 count and
 * the key and value pairs, and Read expects exactly what Write produces.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfNPCPreloadItemSerializer : IConfigSerializer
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
            Write(writer, (ObjectDictionary<int, ConfNPCPreloadItem>)o);
        }

        public static ObjectDictionary<int, ConfNPCPreloadItem> Read(BinaryReader o)
        {
            // False means null was written, and nothing beyond the flag byte belongs to this
            // dictionary, so returning here leaves the stream at the next item.
            if (!o.ReadBoolean())
                return null;
            ObjectDictionary<int, ConfNPCPreloadItem> _d = null;
            int j = o.ReadInt32();
            _d = new ObjectDictionary<int, ConfNPCPreloadItem>(j, Singleton<Int32EqualityComparer>.Instance);
            for (int _i = 0; _i < j; _i++)
            {
                // Reads the four-byte key before delegating the value, as Write orders them.
                int _ = o.ReadInt32();
                ConfNPCPreloadItem __ = ConfNPCPreloadItemSerializer.Read(o);
                _d.Add(_, __);
            }
            return _d;
        }

        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfNPCPreloadItem> d)
        {
            o.Write(d != null);
            if (d == null)
                return;
            int __tmp_count = d.Count;
            o.Write(__tmp_count);
            foreach (var __tmp_k in d.Keys)
            {
                o.Write(__tmp_k);
                ConfNPCPreloadItemSerializer.Write(o, d[__tmp_k]);
            }
        }
    }
}
