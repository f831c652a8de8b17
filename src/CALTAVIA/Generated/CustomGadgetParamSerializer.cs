/*
 * Encodes a custom gadget parameter as presence only: one boolean byte, with no fields following
 * it in either direction.
 */
using System.IO;
namespace CALTAVIA.Generated
{
    public class CustomGadgetParamSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return CustomGadgetParamSerializer.Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            CustomGadgetParamSerializer.Write(writer, (Anim.Config.CustomGadgetParam)o);
        }
        public static Anim.Config.CustomGadgetParam Read(BinaryReader o)
        {
            // Because nothing follows the flag, Read and Write stay in step as long as both touch
            // exactly this one byte.
            if (!o.ReadBoolean()) return null;
            Anim.Config.CustomGadgetParam m = new Anim.Config.CustomGadgetParam();
            return m;
        }
        public static void Write(BinaryWriter o, Anim.Config.CustomGadgetParam d)
        {
            // Writes true for any instance and false for null.
            o.Write(d != null);
            if (d == null) return;
        }
    }
}
