/*
 * Serializes ConfHeroPotentialAttributeLib records in two flavours. Write and Read form the
 * round-trip pair used through IConfigSerializer. LuaWrite emits the same fields in the same order
 * but routes the nested arrays and strings through their serializers' LuaWrite methods. Integer
 * fields are written identically by both writers, so any difference in output comes only from
 * those nested calls, and nothing here reads LuaWrite output back.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfHeroPotentialAttributeLibSerializer : IConfigSerializer
    {
        /// <summary>
        /// Starts with the same presence byte as Write, so a null record produces just one false
        /// byte here too.
        /// </summary>
        public static void LuaWrite(BinaryWriter o, ConfHeroPotentialAttributeLib d)
        {
			o.Write(d != null);
            if (d == null) return;
            ArrayConfHeroPotentialAttributePackSerializer.LuaWrite(o, d.attr_packs);
            o.Write(d.bag_id);
            StringSerializer.LuaWrite(o, d.icon_path);
            o.Write(d.id);
            StringSerializer.LuaWrite(o, d.name);
            o.Write(d.quality);
            ArraySpecialWeightSerializer.LuaWrite(o, d.special_intervals);
            ArraySpecialWeightSerializer.LuaWrite(o, d.special_times);
            o.Write(d.specific_hero_id);
            o.Write(d.weight);
        }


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
            Write(writer, (ConfHeroPotentialAttributeLib)o);
        }

        public static ConfHeroPotentialAttributeLib Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ConfHeroPotentialAttributeLib t = new ConfHeroPotentialAttributeLib();
            t.attr_packs = ArrayConfHeroPotentialAttributePackSerializer.Read(o);
            t.bag_id = o.ReadInt32();
            t.icon_path = StringSerializer.Read(o);
            t.id = o.ReadInt32();
            t.name = StringSerializer.Read(o);
            t.quality = o.ReadInt32();
            // special_intervals and special_times use the same serializer, so their relative order
            // in Read, Write and LuaWrite must stay the same, or the two lists trade places
            // without any error.
            t.special_intervals = ArraySpecialWeightSerializer.Read(o);
            t.special_times = ArraySpecialWeightSerializer.Read(o);
            t.specific_hero_id = o.ReadInt32();
            t.weight = o.ReadInt32();

            return t;
        }

        public static void Write(BinaryWriter o, ConfHeroPotentialAttributeLib d)
        {
            o.Write(d != null);
            if (d == null) return;
            ArrayConfHeroPotentialAttributePackSerializer.Write(o, d.attr_packs);
            o.Write(d.bag_id);
            StringSerializer.Write(o, d.icon_path);
            o.Write(d.id);
            StringSerializer.Write(o, d.name);
            o.Write(d.quality);
            ArraySpecialWeightSerializer.Write(o, d.special_intervals);
            ArraySpecialWeightSerializer.Write(o, d.special_times);
            o.Write(d.specific_hero_id);
            o.Write(d.weight);
        }
    }
}
