/*
 * Serializes a custom play control parameter as nothing but a presence boolean, mapping null to
 * false and any instance to true.
 */
using System.IO;
namespace CALTAVIA.Generated
{
    public class CustomPlayControlParamSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return CustomPlayControlParamSerializer.Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            CustomPlayControlParamSerializer.Write(writer, (Anim.Config.CustomPlayControlParam)o);
        }
        public static Anim.Config.CustomPlayControlParam Read(BinaryReader o)
        {
            // Reading never fills fields; a true flag produces a parameter with its constructor
            // defaults.
            if (!o.ReadBoolean()) return null;
            Anim.Config.CustomPlayControlParam m = new Anim.Config.CustomPlayControlParam();
            return m;
        }
        public static void Write(BinaryWriter o, Anim.Config.CustomPlayControlParam d)
        {
            // Adding a field to this type needs a matching write after the null check and a
            // matching read after construction, in the same order.
            o.Write(d != null);
            if (d == null) return;
        }
    }
}
