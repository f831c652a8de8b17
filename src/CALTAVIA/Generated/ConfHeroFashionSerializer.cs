/*
 * Reads and writes a ConfHeroFashion record as a presence flag followed by nine fields in a fixed
 * order. Read must consume exactly what Write produces, field by field, or every later value in
 * the stream shifts. BinaryWriter writes integers as 4-byte little-endian values, and strings and
 * arrays go through their helper serializers.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfHeroFashionSerializer : IConfigSerializer
    {

        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }
        }

        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            // Casting a null object gives a null record, which Write encodes as a single false
            // byte; an object of any other type throws InvalidCastException here.
            Write(writer, (ConfHeroFashion)o);
        }

        public static ConfHeroFashion Read(BinaryReader o)
        {
            // A false flag yields null without touching the bytes that follow.
            if (!o.ReadBoolean()) return null;
            ConfHeroFashion t = new ConfHeroFashion();
            t.animation_id = o.ReadInt32();
            t.base_attrs = ArrayConfCommonAttrSetPackSerializer.Read(o);
            t.frame_sprite = StringSerializer.Read(o);
            t.hero_id = o.ReadInt32();
            t.id = o.ReadInt32();
            t.name_quality = o.ReadInt32();
            t.portrait_path = StringSerializer.Read(o);
            t.rebate_when_overlap = ArrayConfBonusSerializer.Read(o);
            t.strengthen_ids = ArrayInt32Serializer.Read(o);

            return t;
        }

        public static void Write(BinaryWriter o, ConfHeroFashion d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.animation_id);
            ArrayConfCommonAttrSetPackSerializer.Write(o, d.base_attrs);
            StringSerializer.Write(o, d.frame_sprite);
            o.Write(d.hero_id);
            o.Write(d.id);
            o.Write(d.name_quality);
            StringSerializer.Write(o, d.portrait_path);
            ArrayConfBonusSerializer.Write(o, d.rebate_when_overlap);
            ArrayInt32Serializer.Write(o, d.strengthen_ids);
        }
    }
}
