/*
 * Converts a ConfHeroFashionGallery record to and from a binary stream: a one-byte presence flag,
 * then fashion_ids, id, name and team_attrs in that order, with the arrays and the string passed
 * to their own serializers. The explicit IConfigSerializer members forward to the static Read and
 * Write, so both paths share one layout.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfHeroFashionGallerySerializer : IConfigSerializer
    {

        public ConfigFieldInfo[] Fields
        {
            get
            {
                // Returns null rather than an empty array, so callers get no field metadata from
                // this serializer.
                return null;
            }
        }

        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfHeroFashionGallery)o);
        }

        public static ConfHeroFashionGallery Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ConfHeroFashionGallery t = new ConfHeroFashionGallery();
            t.fashion_ids = ArrayInt32Serializer.Read(o);
            t.id = o.ReadInt32();
            t.name = StringSerializer.Read(o);
            t.team_attrs = ArrayConfCommonAttrSetPackSerializer.Read(o);

            return t;
        }

        public static void Write(BinaryWriter o, ConfHeroFashionGallery d)
        {
            o.Write(d != null);
            if (d == null) return;
            ArrayInt32Serializer.Write(o, d.fashion_ids);
            o.Write(d.id);
            StringSerializer.Write(o, d.name);
            ArrayConfCommonAttrSetPackSerializer.Write(o, d.team_attrs);
        }
    }
}
