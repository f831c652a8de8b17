/*
 * Serializes a custom character parameter that carries no fields. Only the presence flag goes to
 * the stream, and reading a true flag yields a fresh default instance.
 */
using System.IO;
namespace CALTAVIA.Generated
{
    public class CustomCharacterParamSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return CustomCharacterParamSerializer.Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            CustomCharacterParamSerializer.Write(writer, (Anim.Config.CustomCharacterParam)o);
        }
        public static Anim.Config.CustomCharacterParam Read(BinaryReader o)
        {
            // A non-null value costs one byte. Reading it back creates a new object, so no state
            // of the original survives the round trip.
            if (!o.ReadBoolean()) return null;
            Anim.Config.CustomCharacterParam m = new Anim.Config.CustomCharacterParam();
            return m;
        }
        public static void Write(BinaryWriter o, Anim.Config.CustomCharacterParam d)
        {
            o.Write(d != null);
            if (d == null) return;
        }
    }
}
