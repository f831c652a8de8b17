/*
 * Serializes a string-keyed dictionary of server channel tags as a presence flag and a 32-bit
 * entry count. Each entry follows as a key through StringSerializer and a value through
 * ConfServerChannelTagSerializer. Read rebuilds the dictionary using a singleton string comparer.
 */
using System.IO;
namespace CALTAVIA.Generated
{
    public class Dictionary_String_ConfServerChannelTagSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Dictionary_String_ConfServerChannelTagSerializer.Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Dictionary_String_ConfServerChannelTagSerializer.Write(writer, (System.Collections.Generic.Dictionary<string, ConfServerChannelTag>)o);
        }
        public static System.Collections.Generic.Dictionary<string, ConfServerChannelTag> Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            System.Collections.Generic.Dictionary<string, ConfServerChannelTag> m = null;
            {
                // The count from the stream sizes the dictionary and bounds the loop; a negative
                // count throws in the constructor.
                int count = o.ReadInt32();
                m = new System.Collections.Generic.Dictionary<string, ConfServerChannelTag>(count, Singleton<stringEqualityComparer>.Instance);
                for (int i = 0; i < count; ++i)
                {
                    string _k = StringSerializer.Read(o);
                    ConfServerChannelTag _v = ConfServerChannelTagSerializer.Read(o);
                    // Add throws on a key already present, so two entries with equal keys make the
                    // whole read fail.
                    m.Add(_k, _v);
                }
            }
            return m;
        }
        public static void Write(BinaryWriter o, System.Collections.Generic.Dictionary<string, ConfServerChannelTag> d)
        {
            o.Write(d != null);
            if (d == null) return;
            {
                int count = d.Count;
                o.Write(count);
                foreach (var kv in d)
                {
                    // Keys and values are interleaved in enumeration order. Read relies on that
                    // pairing, not on any sorting.
                    StringSerializer.Write(o, kv.Key);
                    ConfServerChannelTagSerializer.Write(o, kv.Value);
                }
            }
        }
    }
}
