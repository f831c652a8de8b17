/*
 * Writes an int-keyed ObjectDictionary of ConfHeroFashion records as a presence flag, a count, and
 * key and record pairs, and reads the same layout back. ConfHeroFashionSerializer handles the
 * record bytes in both directions.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfHeroFashionSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<int, ConfHeroFashion>)o); }

        public static ObjectDictionary<int, ConfHeroFashion> Read(BinaryReader o)
        {
            // A false flag yields null before any count is read.
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<int, ConfHeroFashion> temp = null;
            var len = o.ReadInt32();
            // An empty stored dictionary comes back as an empty instance, not null.
            temp = new ObjectDictionary<int, ConfHeroFashion>(len, Int32EqualityComparer.Instance);
            for (int i = 0; i < len; i++)
            {
                var key = o.ReadInt32();
                var val = ConfHeroFashionSerializer.Read(o);
                temp.Add(key,val);
            }
            return temp;
        }

        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfHeroFashion> d)
        {
            o.Write(d != null);
            if (d == null) return;
            var count = d.Count;
            o.Write(count);
            // Pairs follow d.Keys order, and Read re-adds them in that order.
            foreach (var key in d.Keys)
            {
				o.Write(key);
                ConfHeroFashionSerializer.Write(o, d[key]);
            }
        }
    }
}
