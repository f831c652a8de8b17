/*
 * Reads and writes an int-keyed ObjectDictionary of ConfHeroAwakenPage records. The stream holds a
 * presence flag, an entry count, and then, for each entry, the Int32 key directly followed by the
 * record from ConfHeroAwakenPageSerializer, so the reader must consume exactly what the writer
 * emits.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfHeroAwakenPageSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<int, ConfHeroAwakenPage>)o); }

        public static ObjectDictionary<int, ConfHeroAwakenPage> Read(BinaryReader o)
        {
            // A null dictionary is stored as the single false flag.
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<int, ConfHeroAwakenPage> temp = null;
            var len = o.ReadInt32();
            // A count of 0 gives an empty dictionary rather than null.
            temp = new ObjectDictionary<int, ConfHeroAwakenPage>(len, Int32EqualityComparer.Instance);
            for (int i = 0; i < len; i++)
            {
                var key = o.ReadInt32();
                var val = ConfHeroAwakenPageSerializer.Read(o);
                temp.Add(key,val);
            }
            return temp;
        }

        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfHeroAwakenPage> d)
        {
            o.Write(d != null);
            if (d == null) return;
            var count = d.Count;
            o.Write(count);
            // Example: {3: p} writes true, 1, 3, then p's bytes.
            foreach (var key in d.Keys)
            {
				o.Write(key);
                ConfHeroAwakenPageSerializer.Write(o, d[key]);
            }
        }
    }
}
