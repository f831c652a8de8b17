/*
 * Writes and reads only a one-byte presence flag for a custom curve key, since none of the key's
 * fields are serialized.
 */
using System.IO;
namespace CALTAVIA.Generated
{
    public class CustomCurveKeySerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return CustomCurveKeySerializer.Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            CustomCurveKeySerializer.Write(writer, (Anim.Config.CustomCurveKey)o);
        }
        public static Anim.Config.CustomCurveKey Read(BinaryReader o)
        {
            // True yields a newly constructed key with default field values; false yields null.
            if (!o.ReadBoolean()) return null;
            Anim.Config.CustomCurveKey m = new Anim.Config.CustomCurveKey();
            return m;
        }
        public static void Write(BinaryWriter o, Anim.Config.CustomCurveKey d)
        {
            // The boolean is the entire record; the early return below leaves nothing else to
            // write.
            o.Write(d != null);
            if (d == null) return;
        }
    }
}
