/*
 * Serializes an int-keyed ObjectDictionary of ConfHeroFashionStrengthen records. The stream holds
 * a presence flag, then a count, then each Int32 key followed by its record from
 * ConfHeroFashionStrengthenSerializer, so any change to Write's layout needs the matching change
 * in Read.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfHeroFashionStrengthenSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<int, ConfHeroFashionStrengthen>)o); }

        public static ObjectDictionary<int, ConfHeroFashionStrengthen> Read(BinaryReader o)
        {
            // False means the writer saw null, so null is returned.
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<int, ConfHeroFashionStrengthen> temp = null;
            var len = o.ReadInt32();
            // The stored count sets the capacity, and keys compare through the shared Int32
            // comparer.
            temp = new ObjectDictionary<int, ConfHeroFashionStrengthen>(len, Int32EqualityComparer.Instance);
            for (int i = 0; i < len; i++)
            {
                var key = o.ReadInt32();
                var val = ConfHeroFashionStrengthenSerializer.Read(o);
                temp.Add(key,val);
            }
            return temp;
        }

        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfHeroFashionStrengthen> d)
        {
            // Example: {7: s} writes true, 1, 7, then s's bytes; null writes only false.
            o.Write(d != null);
            if (d == null) return;
            var count = d.Count;
            o.Write(count);
            foreach (var key in d.Keys)
            {
				o.Write(key);
                ConfHeroFashionStrengthenSerializer.Write(o, d[key]);
            }
        }
    }
}
