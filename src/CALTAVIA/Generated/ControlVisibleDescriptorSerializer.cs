/*
 * Serializes a control visibility descriptor as a presence flag, a 32-bit layer and two booleans,
 * reading and writing them in the same order.
 */
using System.IO;
namespace CALTAVIA.Generated
{
    public class ControlVisibleDescriptorSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return ControlVisibleDescriptorSerializer.Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            // The cast throws if the object is of some other type; null passes through and is
            // written as absent.
            ControlVisibleDescriptorSerializer.Write(writer, (Metadata.ControlVisibleDescriptor)o);
        }
        public static Metadata.ControlVisibleDescriptor Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            Metadata.ControlVisibleDescriptor m = new Metadata.ControlVisibleDescriptor();
            m.layer = o.ReadInt32();
            m.useLuaImpl = o.ReadBoolean();
            m.visible = o.ReadBoolean();
            return m;
        }
        public static void Write(BinaryWriter o, Metadata.ControlVisibleDescriptor d)
        {
            // A non-null value emits 1 + 4 + 1 + 1 = 7 bytes, and a null value emits only the
            // single false flag.
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.layer);
            o.Write(d.useLuaImpl);
            o.Write(d.visible);
        }
    }
}
