/*
 * Encodes an Anim.Config.RadialBlurEffect as a presence byte, then amount as a float, center
 * through Vector2Serializer, and useDefault as a byte. The two methods must keep this order,
 * because the stream carries no field names.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class RadialBlurEffectSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }

        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (Anim.Config.RadialBlurEffect)o);
        }

        public static Anim.Config.RadialBlurEffect Read(BinaryReader o)
        {
            bool isNotNull = o.ReadBoolean();
            if (!isNotNull)
                return null;

            Anim.Config.RadialBlurEffect d = new Anim.Config.RadialBlurEffect();
            // A four-byte float.
            d.amount = o.ReadSingle();
            // Vector2Serializer consumes its own bytes, so the useDefault flag is read only after
            // the whole center value.
            d.center = Vector2Serializer.Read(o);
            d.useDefault = o.ReadBoolean();
            return d;
        }


        public static void Write(BinaryWriter o, Anim.Config.RadialBlurEffect d)
        {
            o.Write(d != null);
            if (d == null)
                return;

            // Same order as Read: amount, center, useDefault.
            o.Write(d.amount);
            Vector2Serializer.Write(o, d.center);
            o.Write(d.useDefault);
        }
    }
}
