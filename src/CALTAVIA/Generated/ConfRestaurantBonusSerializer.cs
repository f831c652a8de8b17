/*
 * Reads and writes restaurant bonus configuration as nested binary records. A ConfRestaurantBonus
 * holds an array of RestaurantBonusWeight entries followed by three ints, and each weight entry
 * holds an array of ConfBonus followed by an int weight. Every object, whether outer or nested, is
 * prefixed by a boolean presence flag, so both classes must keep their field order identical
 * between Read and Write.
 */
using CALTAVIA.Generated;
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfRestaurantBonusSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }
        }

        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (ConfRestaurantBonus)o);
        }

        public static ConfRestaurantBonus Read(System.IO.BinaryReader o)
        {
            // The presence flag written by Write comes first; false means the value was null and
            // no fields follow.
            if (!o.ReadBoolean()) return null;
            ConfRestaurantBonus FACTORY = new ConfRestaurantBonus();
            FACTORY.bonus_weight = ArrayConfRestaurantBonus_RestaurantBonusWeightSerializer.Read(o);
            // These three ints take 12 bytes right after the variable-length bonus_weight array,
            // so they can only be located by reading that array first.
            FACTORY.max_level = o.ReadInt32();
            FACTORY.min_level = o.ReadInt32();
            FACTORY.weight_nothing = o.ReadInt32();
            return FACTORY;
        }

        public static void Write(System.IO.BinaryWriter o, ConfRestaurantBonus d)
        {
            o.Write(d != null);
            if (d == null) return;
            ArrayConfRestaurantBonus_RestaurantBonusWeightSerializer.Write(o, d.bonus_weight);
            o.Write(d.max_level);
            o.Write(d.min_level);
            o.Write(d.weight_nothing);
        }
    }

    public class ConfRestaurantBonus_RestaurantBonusWeightSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }
        }

        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (ConfRestaurantBonus.RestaurantBonusWeight)o);
        }

        public static ConfRestaurantBonus.RestaurantBonusWeight Read(System.IO.BinaryReader o)
        {
            // A null weight entry is stored as one false byte and read back as null.
            if (!o.ReadBoolean()) return null;
            ConfRestaurantBonus.RestaurantBonusWeight FACTORY = new ConfRestaurantBonus.RestaurantBonusWeight();
            FACTORY.bonuses = ArrayConfBonusSerializer.Read(o);
            FACTORY.weight = o.ReadInt32();
            return FACTORY;
        }

        public static void Write(System.IO.BinaryWriter o, ConfRestaurantBonus.RestaurantBonusWeight d)
        {
            o.Write(d != null);
            if (d == null) return;
            ArrayConfBonusSerializer.Write(o, d.bonuses);
            o.Write(d.weight);
        }
    }
}
