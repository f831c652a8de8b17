/*
 * Stores cube metadata as a presence flag followed by three vectors: center, direction and half
 * size. Each is encoded by the vector serializer in that fixed order.
 */
using System.IO;
namespace CALTAVIA.Generated
{
    public class CubeMetadataSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return CubeMetadataSerializer.Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            CubeMetadataSerializer.Write(writer, (Metadata.CubeMetadata)o);
        }
        public static Metadata.CubeMetadata Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            Metadata.CubeMetadata m = new Metadata.CubeMetadata();
            // The three vectors are read in the same sequence Write emits them. The stream has no
            // markers between them, so order alone identifies each field.
            m.center = FFVector3Serializer.Read(o);
            m.dir = FFVector3Serializer.Read(o);
            m.halfSize = FFVector3Serializer.Read(o);
            return m;
        }
        public static void Write(BinaryWriter o, Metadata.CubeMetadata d)
        {
            // Null writes a single false byte and stops.
            o.Write(d != null);
            if (d == null) return;
            FFVector3Serializer.Write(o, d.center);
            FFVector3Serializer.Write(o, d.dir);
            FFVector3Serializer.Write(o, d.halfSize);
        }
    }
}
