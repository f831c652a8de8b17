/*
 * Handles a custom global control parameter as a field-less record. Write emits the presence flag,
 * and Read rebuilds a default object when that flag is true.
 */
using System.IO;
namespace CALTAVIA.Generated
{
    public class CustomGlobalControlParamSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return CustomGlobalControlParamSerializer.Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            CustomGlobalControlParamSerializer.Write(writer, (Anim.Config.CustomGlobalControlParam)o);
        }
        public static Anim.Config.CustomGlobalControlParam Read(BinaryReader o)
        {
            // False returns null, so a null written earlier reads back as null rather than as an
            // empty instance.
            if (!o.ReadBoolean()) return null;
            Anim.Config.CustomGlobalControlParam m = new Anim.Config.CustomGlobalControlParam();
            return m;
        }
        public static void Write(BinaryWriter o, Anim.Config.CustomGlobalControlParam d)
        {
            // Writing the flag before the null check lets Read tell the two cases apart.
            o.Write(d != null);
            if (d == null) return;
        }
    }
}
