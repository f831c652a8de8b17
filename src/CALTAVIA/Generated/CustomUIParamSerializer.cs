/*
 * Stores a custom UI parameter only as its presence flag. Since no fields are written, Read can
 * only restore a default instance or null.
 */
using System.IO;
namespace CALTAVIA.Generated
{
    public class CustomUIParamSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return CustomUIParamSerializer.Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            CustomUIParamSerializer.Write(writer, (Anim.Config.CustomUIParam)o);
        }
        public static Anim.Config.CustomUIParam Read(BinaryReader o)
        {
            // The flag is the whole encoding, one byte long.
            if (!o.ReadBoolean()) return null;
            Anim.Config.CustomUIParam m = new Anim.Config.CustomUIParam();
            return m;
        }
        public static void Write(BinaryWriter o, Anim.Config.CustomUIParam d)
        {
            // The explicit interface Write casts first, so an object that is not a CustomUIParam
            // fails before reaching here.
            o.Write(d != null);
            if (d == null) return;
        }
    }
}
