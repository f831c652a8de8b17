/*
 * Maps an int-keyed ObjectDictionary of ConfHeroElement records to a binary stream and back. The
 * format is a presence flag, a count, then key and record pairs, and ConfHeroElementSerializer
 * encodes each record.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfHeroElementSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<int, ConfHeroElement>)o); }

        public static ObjectDictionary<int, ConfHeroElement> Read(BinaryReader o)
        {
            // Return null on a false flag, mirroring Write's null branch.
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<int, ConfHeroElement> temp = null;
            var len = o.ReadInt32();
            // Pre-sizing with the stored count avoids growth while the loop fills the dictionary.
            temp = new ObjectDictionary<int, ConfHeroElement>(len, Int32EqualityComparer.Instance);
            for (int i = 0; i < len; i++)
            {
                var key = o.ReadInt32();
                var val = ConfHeroElementSerializer.Read(o);
                temp.Add(key,val);
            }
            return temp;
        }

        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfHeroElement> d)
        {
            // Example: null writes one false byte; an empty dictionary writes true and 0.
            o.Write(d != null);
            if (d == null) return;
            var count = d.Count;
            o.Write(count);
            foreach (var key in d.Keys)
            {
				o.Write(key);
                ConfHeroElementSerializer.Write(o, d[key]);
            }
        }
    }
}
