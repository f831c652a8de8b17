/*
 * Handles a Polygen2DMetadata.Vector2Metadata, a class that wraps a single vector value. Each
 * record is a presence byte followed by the vector from FFVector2Serializer. The polygon's vertex
 * list stores its points in this form, so each vertex carries its own null flag.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class Polygen2DMetadata_Vector2MetadataSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }

        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (Metadata.Polygen2DMetadata.Vector2Metadata)o);
        }

        public static Metadata.Polygen2DMetadata.Vector2Metadata Read(BinaryReader o)
        {
            bool isNotNull = o.ReadBoolean();
            if (!isNotNull)
                return null;

            // Built only when the flag is true. A false flag returns null and reads nothing more.
            Metadata.Polygen2DMetadata.Vector2Metadata d = new Metadata.Polygen2DMetadata.Vector2Metadata();
            d.value = FFVector2Serializer.Read(o);
            return d;
        }


        public static void Write(BinaryWriter o, Metadata.Polygen2DMetadata.Vector2Metadata d)
        {
            o.Write(d != null);
            if (d == null)
                return;

            // The only payload, written right after the true flag, matching the single read in
            // Read.
            FFVector2Serializer.Write(o, d.value);
        }
    }
}
