using System.IO;
using UnityEngine;
namespace CALTAVIA.Generated
{
    /// <summary>
    /// Serializer for ConfRoleCreate, the role-creation settings record.
    /// </summary>
    public class ConfRoleCreateSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfRoleCreate)o);
        }

        /// <summary>
        /// Returns null on a false presence flag. After that, 22 fields are read in a fixed order
        /// that must mirror Write line for line. Floats and ints both take four bytes, so a swap
        /// between them would not change the stream length. It would silently reinterpret bits
        /// rather than fail.
        /// </summary>
        public static ConfRoleCreate Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            var d = new ConfRoleCreate();
            // Both bloom fields use the same serializer, so swapping the two lines would exchange
            // the values without any error.
            d.bloom_appearance = BloomParameterSerializer.Read(o);
            d.bloom_career = BloomParameterSerializer.Read(o);
            d.career_order = ArrayInt32Serializer.Read(o);
            d.correction_color = ColorSerializer.Read(o);
            d.dark_shader = StringSerializer.Read(o);
            // The three values from fadein_length onward are 4-byte IEEE singles, written through
            // BinaryWriter.Write(float).
            d.fadein_length = o.ReadSingle();
            d.fight_stand_overtime = o.ReadSingle();
            d.init_cash = o.ReadInt32();
            d.init_hero_point = o.ReadInt32();
            // Nested collections delegate to their own serializers, which define their own length
            // and null encoding.
            d.init_items = ArrayConfBonusSerializer.Read(o);
            d.init_money = o.ReadInt32();
            d.layer_career = ArrayStringSerializer.Read(o);
            d.optional_careers = ArrayInt32Serializer.Read(o);
            d.rim_color = ColorSerializer.Read(o);
            d.rim_power = o.ReadSingle();
            d.rim_size = o.ReadSingle();
            d.trigger_career = ArrayStringSerializer.Read(o);
            d.trigger_confirm_female = ArrayStringSerializer.Read(o);
            d.trigger_confirm_male = ArrayStringSerializer.Read(o);
            d.trigger_head_female = ArrayStringSerializer.Read(o);
            d.trigger_head_male = ArrayStringSerializer.Read(o);
            d.trigger_to_carrer = ArrayStringSerializer.Read(o);
            return d;
        }
        /// <summary>
        /// Writes only a false flag for a null record. Otherwise the fields go out in exactly the
        /// order Read expects.
        /// </summary>
        public static void Write(BinaryWriter o, ConfRoleCreate d)
        {
            o.Write(d != null);
            if (d == null) return;
            BloomParameterSerializer.Write(o, d.bloom_appearance);
            BloomParameterSerializer.Write(o, d.bloom_career);
            ArrayInt32Serializer.Write(o, d.career_order);
            ColorSerializer.Write(o, d.correction_color);
            StringSerializer.Write(o, d.dark_shader);
            o.Write(d.fadein_length);
            o.Write(d.fight_stand_overtime);
            o.Write(d.init_cash);
            o.Write(d.init_hero_point);
            ArrayConfBonusSerializer.Write(o, d.init_items);
            o.Write(d.init_money);
            ArrayStringSerializer.Write(o, d.layer_career);
            ArrayInt32Serializer.Write(o, d.optional_careers);
            ColorSerializer.Write(o, d.rim_color);
            o.Write(d.rim_power);
            o.Write(d.rim_size);
            ArrayStringSerializer.Write(o, d.trigger_career);
            ArrayStringSerializer.Write(o, d.trigger_confirm_female);
            ArrayStringSerializer.Write(o, d.trigger_confirm_male);
            ArrayStringSerializer.Write(o, d.trigger_head_female);
            ArrayStringSerializer.Write(o, d.trigger_head_male);
            ArrayStringSerializer.Write(o, d.trigger_to_carrer);
        }
    }
}
