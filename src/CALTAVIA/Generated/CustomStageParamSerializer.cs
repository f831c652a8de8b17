/*
 * Reads and writes a custom stage parameter as a one-byte presence marker with no payload behind
 * it.
 */
using System.IO;
namespace CALTAVIA.Generated
{
    public class CustomStageParamSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return CustomStageParamSerializer.Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            CustomStageParamSerializer.Write(writer, (Anim.Config.CustomStageParam)o);
        }
        public static Anim.Config.CustomStageParam Read(BinaryReader o)
        {
            // Consumes exactly one byte: true gives a default-constructed parameter and false
            // gives null.
            if (!o.ReadBoolean()) return null;
            Anim.Config.CustomStageParam m = new Anim.Config.CustomStageParam();
            return m;
        }
        public static void Write(BinaryWriter o, Anim.Config.CustomStageParam d)
        {
            // For example, a non-null parameter is stored as the single byte 1.
            o.Write(d != null);
            if (d == null) return;
        }
    }
}
