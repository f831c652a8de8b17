/*
 * Converts a ConfRestaurantLevelEffect to and from a fixed-size binary record: a presence flag,
 * then bonus_factor as a 32-bit float, then restaurant_level and spirit as 32-bit ints, read back
 * in the same order.
 */
using CALTAVIA.Generated;
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfRestaurantLevelEffectSerializer : IConfigSerializer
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
            Write(writer, (ConfRestaurantLevelEffect)o);
        }

        public static ConfRestaurantLevelEffect Read(System.IO.BinaryReader o)
        {
            // A present record takes 13 bytes: 1 flag byte, 4 for the float and 4 for each int. A
            // null record takes only the flag byte.
            if (!o.ReadBoolean()) return null;
            ConfRestaurantLevelEffect FACTORY = new ConfRestaurantLevelEffect();
            FACTORY.bonus_factor = o.ReadSingle();
            FACTORY.restaurant_level = o.ReadInt32();
            FACTORY.spirit = o.ReadInt32();
            return FACTORY;
        }

        public static void Write(System.IO.BinaryWriter o, ConfRestaurantLevelEffect d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.bonus_factor);
            o.Write(d.restaurant_level);
            o.Write(d.spirit);
        }
    }
}
