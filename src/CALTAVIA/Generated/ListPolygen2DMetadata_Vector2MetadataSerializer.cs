/*
 * Converts a nullable list of Polygen2DMetadata.Vector2Metadata records to and from a binary
 * stream. The stream holds a presence flag, then an Int32 count, then each element in index order
 * through Polygen2DMetadata_Vector2MetadataSerializer. Read consumes exactly what Write emits, and
 * the interface members forward to the static pair after a cast.
 */
namespace CALTAVIA.Generated
{
    using System.Collections.Generic;
    using System.IO;

    public class ListPolygen2DMetadata_Vector2MetadataSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader) ;}

        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (List<Metadata.Polygen2DMetadata.Vector2Metadata>)o); }
        public static List<Metadata.Polygen2DMetadata.Vector2Metadata> Read(BinaryReader o)
        {
            // A false flag returns null without reading a count, mirroring the early return in
            // Write.
            if (!o.ReadBoolean()) return null;

            List<Metadata.Polygen2DMetadata.Vector2Metadata> v = null;
            int n = o.ReadInt32();
            // A count of zero gives an empty list, distinct from the null case above; a negative
            // count makes this constructor throw ArgumentOutOfRangeException.
            v = new List<Metadata.Polygen2DMetadata.Vector2Metadata>(n);
            for (int i = 0; i < n; ++i)
            {
                Metadata.Polygen2DMetadata.Vector2Metadata vv;
                vv = Polygen2DMetadata_Vector2MetadataSerializer.Read(o);
                v.Add(vv);
            }

            return v;
        }

        public static void Write(BinaryWriter o, List<Metadata.Polygen2DMetadata.Vector2Metadata> d)
        {
            o.Write(d != null);

            if (d == null) return;

            // The count is taken once; changing the list while it is written would break the
            // pairing between this count and the element records.
            int count = d.Count;
            o.Write(count);

            for (int i = 0; i < count; ++i)
            {
                Polygen2DMetadata_Vector2MetadataSerializer.Write(o, d[i]);
            }
        }
    }
}
