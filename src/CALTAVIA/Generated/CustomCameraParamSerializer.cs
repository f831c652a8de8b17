/*
 * Serializes a custom camera parameter whose only payload is an event type enum, stored as its
 * 32-bit integer value after the presence flag.
 */
using System.IO;
namespace CALTAVIA.Generated
{
    public class CustomCameraParamSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return CustomCameraParamSerializer.Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            CustomCameraParamSerializer.Write(writer, (Anim.Config.CustomCameraParam)o);
        }
        public static Anim.Config.CustomCameraParam Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            Anim.Config.CustomCameraParam m = new Anim.Config.CustomCameraParam();
            // The integer is cast to the enum without a range check, so a value with no named
            // member still loads as that raw number.
            m.customEvt = (Anim.Config.AnimCameraCustomEventType)o.ReadInt32();
            return m;
        }
        public static void Write(BinaryWriter o, Anim.Config.CustomCameraParam d)
        {
            o.Write(d != null);
            if (d == null) return;
            // Casting to int keeps the width at four bytes, which matches ReadInt32 whatever the
            // enum's underlying type.
            o.Write((int)d.customEvt);
        }
    }
}
