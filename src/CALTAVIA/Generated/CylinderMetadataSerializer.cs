/*
 * Serializes cylinder metadata as a presence flag, center and direction vectors through the vector
 * serializer, then height and radius as 32-bit floats. Read uses the same order as Write.
 */
using System.IO;
namespace CALTAVIA.Generated
{
    public class CylinderMetadataSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return CylinderMetadataSerializer.Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            CylinderMetadataSerializer.Write(writer, (Metadata.CylinderMetadata)o);
        }
        public static Metadata.CylinderMetadata Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            Metadata.CylinderMetadata m = new Metadata.CylinderMetadata();
            // Both vectors come before the two floats. Swapping height and radius on only one side
            // would silently exchange their values, because both are four-byte floats.
            m.center = FFVector3Serializer.Read(o);
            m.dir = FFVector3Serializer.Read(o);
            m.height = o.ReadSingle();
            m.radius = o.ReadSingle();
            return m;
        }
        public static void Write(BinaryWriter o, Metadata.CylinderMetadata d)
        {
            // Null stops after the false flag.
            o.Write(d != null);
            if (d == null) return;
            FFVector3Serializer.Write(o, d.center);
            FFVector3Serializer.Write(o, d.dir);
            o.Write(d.height);
            o.Write(d.radius);
        }
    }
}
