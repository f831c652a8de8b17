/*
 * Converts a control transform descriptor to and from a binary stream. The layout is a leading
 * presence flag, then the layer, two vectors and three booleans. The interface members forward to
 * the static Read and Write.
 */
using System.IO;
namespace CALTAVIA.Generated
{
    public class ControlTransformDescriptorSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return ControlTransformDescriptorSerializer.Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            ControlTransformDescriptorSerializer.Write(writer, (Metadata.ControlTransformDescriptor)o);
        }
        public static Metadata.ControlTransformDescriptor Read(BinaryReader o)
        {
            // A false presence flag means the writer had null, and nothing further is consumed for
            // this value.
            if (!o.ReadBoolean()) return null;
            Metadata.ControlTransformDescriptor m = new Metadata.ControlTransformDescriptor();
            m.layer = o.ReadInt32();
            m.orientation = BBVector3Serializer.Read(o);
            m.position = BBVector3Serializer.Read(o);
            m.useLuaImpl = o.ReadBoolean();
            m.useOrientation = o.ReadBoolean();
            m.usePosition = o.ReadBoolean();
            return m;
        }
        public static void Write(BinaryWriter o, Metadata.ControlTransformDescriptor d)
        {
            o.Write(d != null);
            if (d == null) return;
            // The field order here must match Read exactly, because the stream carries no field
            // names or lengths. Reordering either side shifts every later value.
            o.Write(d.layer);
            BBVector3Serializer.Write(o, d.orientation);
            BBVector3Serializer.Write(o, d.position);
            o.Write(d.useLuaImpl);
            o.Write(d.useOrientation);
            o.Write(d.usePosition);
        }
    }
}
