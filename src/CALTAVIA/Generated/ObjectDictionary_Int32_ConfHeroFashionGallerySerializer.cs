/*
 * Binary round trip for an int-keyed ObjectDictionary of ConfHeroFashionGallery records. Write
 * emits a presence flag, a count, and each key before its record. The record bytes come from
 * ConfHeroFashionGallerySerializer, and Read consumes them in the same order.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfHeroFashionGallerySerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<int, ConfHeroFashionGallery>)o); }

        public static ObjectDictionary<int, ConfHeroFashionGallery> Read(BinaryReader o)
        {
            // A false flag stands for null, and no further bytes belong to this value.
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<int, ConfHeroFashionGallery> temp = null;
            var len = o.ReadInt32();
            temp = new ObjectDictionary<int, ConfHeroFashionGallery>(len, Int32EqualityComparer.Instance);
            for (int i = 0; i < len; i++)
            {
                var key = o.ReadInt32();
                // The record must be read right after its key, because the next key starts where
                // this record ends.
                var val = ConfHeroFashionGallerySerializer.Read(o);
                temp.Add(key,val);
            }
            return temp;
        }

        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfHeroFashionGallery> d)
        {
            // Example: {1: x, 2: y} writes true, 2, 1, x, 2, y.
            o.Write(d != null);
            if (d == null) return;
            var count = d.Count;
            o.Write(count);
            foreach (var key in d.Keys)
            {
				o.Write(key);
                ConfHeroFashionGallerySerializer.Write(o, d[key]);
            }
        }
    }
}
