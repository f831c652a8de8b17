/*
 * Converts a ConfRestaurantMessage to and from binary: a presence flag, then the locale_messages
 * string array through ArrayStringSerializer, then the EGoodsType type as a 32-bit int.
 */
using CALTAVIA.Generated;
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfRestaurantMessageSerializer : IConfigSerializer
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
            Write(writer, (ConfRestaurantMessage)o);
        }

        public static ConfRestaurantMessage Read(System.IO.BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ConfRestaurantMessage FACTORY = new ConfRestaurantMessage();
            FACTORY.locale_messages = ArrayStringSerializer.Read(o);
            // The enum is stored as its underlying int, so renumbering EGoodsType members changes
            // the meaning of existing data; an int with no matching member still casts without
            // error.
            FACTORY.type = (EGoodsType)o.ReadInt32();
            return FACTORY;
        }

        public static void Write(System.IO.BinaryWriter o, ConfRestaurantMessage d)
        {
            o.Write(d != null);
            if (d == null) return;
            ArrayStringSerializer.Write(o, d.locale_messages);
            o.Write((int)d.type);
        }
    }
}
