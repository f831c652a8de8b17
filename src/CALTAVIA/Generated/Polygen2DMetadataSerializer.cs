/*
 * Writes and reads a Polygen2DMetadata as a presence byte followed by its center, scale and vertex
 * list, in that fixed order. Read must consume the fields in exactly the order Write produced
 * them, because nothing on disk names them.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class Polygen2DMetadataSerializer : IConfigSerializer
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
            Write(writer, (Metadata.Polygen2DMetadata)o);
        }

        public static Metadata.Polygen2DMetadata Read(BinaryReader o)
        {
            bool isNotNull = o.ReadBoolean();
            if (!isNotNull)
                return null;

            // A fresh object is built for each non-null record and filled field by field from the
            // stream.
            Metadata.Polygen2DMetadata d = new Metadata.Polygen2DMetadata();
            d.center = FFVector2Serializer.Read(o);
            d.scale = FFVector2Serializer.Read(o);
            // The vertex list is decoded by the list serializer, which handles its own count and
            // elements. Each element is a Vector2Metadata wrapper, not a bare vector.
            d.vertex = ListPolygen2DMetadata_Vector2MetadataSerializer.Read(o);
            return d;
        }


        public static void Write(BinaryWriter o, Metadata.Polygen2DMetadata d)
        {
            o.Write(d != null);
            if (d == null)
                return;

            // Same order as Read: center, scale, then vertex. Swapping any two of these lines here
            // without doing the same in Read would misplace every later byte.
            FFVector2Serializer.Write(o, d.center);
            FFVector2Serializer.Write(o, d.scale);
            ListPolygen2DMetadata_Vector2MetadataSerializer.Write(o, d.vertex);
        }
    }
}
