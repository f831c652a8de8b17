/*
 * Round-trips a custom external resource parameter through a single presence byte. The type has no
 * serialized fields, so a non-null value becomes a new default instance on read.
 */
using System.IO;
namespace CALTAVIA.Generated
{
    public class CustomExternalResourceParamSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return CustomExternalResourceParamSerializer.Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            CustomExternalResourceParamSerializer.Write(writer, (Anim.Config.CustomExternalResourceParam)o);
        }
        public static Anim.Config.CustomExternalResourceParam Read(BinaryReader o)
        {
            // One byte is consumed here in either case, which keeps the reader aligned for
            // whatever follows in the stream.
            if (!o.ReadBoolean()) return null;
            Anim.Config.CustomExternalResourceParam m = new Anim.Config.CustomExternalResourceParam();
            return m;
        }
        public static void Write(BinaryWriter o, Anim.Config.CustomExternalResourceParam d)
        {
            // Null and non-null differ only in this byte's value.
            o.Write(d != null);
            if (d == null) return;
        }
    }
}
