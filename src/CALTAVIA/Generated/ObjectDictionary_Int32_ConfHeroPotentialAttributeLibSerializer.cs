/*
 * Serializes an int-keyed ObjectDictionary of ConfHeroPotentialAttributeLib records as a presence
 * flag, a count, and key and record pairs, and reads that layout back. There are two writers that
 * share this outer framing. Write encodes each record with
 * ConfHeroPotentialAttributeLibSerializer.Write, which matches Read, and LuaWrite encodes each
 * record with that serializer's LuaWrite.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfHeroPotentialAttributeLibSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<int, ConfHeroPotentialAttributeLib>)o); }

        public static ObjectDictionary<int, ConfHeroPotentialAttributeLib> Read(BinaryReader o)
        {
            // A false flag means null, and nothing further is read.
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<int, ConfHeroPotentialAttributeLib> temp = null;
            var len = o.ReadInt32();
            // A zero count gives an empty dictionary rather than null.
            temp = new ObjectDictionary<int, ConfHeroPotentialAttributeLib>(len, Int32EqualityComparer.Instance);
            for (int i = 0; i < len; i++)
            {
                var key = o.ReadInt32();
                var val = ConfHeroPotentialAttributeLibSerializer.Read(o);
                temp.Add(key,val);
            }
            return temp;
        }

        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfHeroPotentialAttributeLib> d)
        {
            // Example: {2: r} writes true, 1, 2, then r's bytes; null writes only false.
            o.Write(d != null);
            if (d == null) return;
            var count = d.Count;
            o.Write(count);
            foreach (var key in d.Keys)
            {
				o.Write(key);
                ConfHeroPotentialAttributeLibSerializer.Write(o, d[key]);
            }
        }

        /// <summary>
        /// The flag, count and keys match Write exactly. Only the record encoding changes, because
        /// each record goes through the element serializer's LuaWrite, and Read here decodes
        /// records with Read, which pairs with Write.
        /// </summary>
        public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfHeroPotentialAttributeLib> d)
        {
            o.Write(d != null);
            if (d == null) return;
            var count = d.Count;
            o.Write(count);
            foreach (var key in d.Keys)
            {
				o.Write(key);
                ConfHeroPotentialAttributeLibSerializer.LuaWrite(o, d[key]);
            }
        }
    }
}
