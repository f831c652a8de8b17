/*
 * Converts a nullable list of StageUnitMetadata records to and from a binary stream. The stream
 * holds a presence flag and an Int32 count, then the elements in index order, each passed to
 * Poli_StageUnitMetadataSerializer. The static Read and Write are the working pair, and the
 * interface members cast and forward, so the byte order of the two must match.
 */
namespace CALTAVIA.Generated
{
    using System.Collections.Generic;
    using System.IO;

    public class ListPoli_StageUnitMetadataSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader) ;}

        /// <summary>
        /// An object of any other type makes this cast throw InvalidCastException, while a null
        /// reference is written as a false flag.
        /// </summary>
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (List<Metadata.StageUnitMetadata>)o); }
        public static List<Metadata.StageUnitMetadata> Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;

            List<Metadata.StageUnitMetadata> v = null;
            int n = o.ReadInt32();
            v = new List<Metadata.StageUnitMetadata>(n);
            for (int i = 0; i < n; ++i)
            {
                Metadata.StageUnitMetadata vv;
                vv = Poli_StageUnitMetadataSerializer.Read(o);
                v.Add(vv);
            }

            return v;
        }

        public static void Write(BinaryWriter o, List<Metadata.StageUnitMetadata> d)
        {
            o.Write(d != null);

            if (d == null) return;

            // For example, a list of three elements writes a true byte, the Int32 value 3, then
            // three element records one after another.
            int count = d.Count;
            o.Write(count);

            for (int i = 0; i < count; ++i)
            {
                Poli_StageUnitMetadataSerializer.Write(o, d[i]);
            }
        }
    }
}
