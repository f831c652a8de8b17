/*
 * Encodes a trigger-tutorial descriptor as a presence flag, two 32-bit integers for id and layer,
 * then the Lua implementation and wait-end booleans.
 */
using System.IO;
namespace CALTAVIA.Generated
{
    public class DoTriggerTutorialDescriptorSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return DoTriggerTutorialDescriptorSerializer.Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            DoTriggerTutorialDescriptorSerializer.Write(writer, (Metadata.DoTriggerTutorialDescriptor)o);
        }
        public static Metadata.DoTriggerTutorialDescriptor Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            Metadata.DoTriggerTutorialDescriptor m = new Metadata.DoTriggerTutorialDescriptor();
            // The id precedes the layer. Both are four-byte integers, so a mismatch in order
            // between Read and Write would swap them silently.
            m.id = o.ReadInt32();
            m.layer = o.ReadInt32();
            m.useLuaImpl = o.ReadBoolean();
            m.waitEnd = o.ReadBoolean();
            return m;
        }
        public static void Write(BinaryWriter o, Metadata.DoTriggerTutorialDescriptor d)
        {
            // A non-null descriptor takes 1 + 4 + 4 + 1 + 1 = 11 bytes.
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.id);
            o.Write(d.layer);
            o.Write(d.useLuaImpl);
            o.Write(d.waitEnd);
        }
    }
}
