/*
 * Converts a nullable list of ActionDescriptor records to and from a binary stream. The stream
 * holds a presence flag and an Int32 count, then the elements in index order through
 * Poli_ActionDescriptorSerializer. The interface members cast and forward to the static pair,
 * which must stay symmetric so that a stream written by one reads back through the other.
 */
namespace CALTAVIA.Generated
{
    using System.Collections.Generic;
    using System.IO;

    public class ListPoli_ActionDescriptorSerializer : IConfigSerializer
    {
        /// <summary>
        /// Returning null here means this list serializer exposes no per-field description through
        /// the interface.
        /// </summary>
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader) ;}

        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (List<Metadata.ActionDescriptor>)o); }
        public static List<Metadata.ActionDescriptor> Read(BinaryReader o)
        {
            // A false flag marks a list that was written as null, and in that case nothing further
            // is consumed from the stream.
            if (!o.ReadBoolean()) return null;

            List<Metadata.ActionDescriptor> v = null;
            int n = o.ReadInt32();
            v = new List<Metadata.ActionDescriptor>(n);
            for (int i = 0; i < n; ++i)
            {
                Metadata.ActionDescriptor vv;
                vv = Poli_ActionDescriptorSerializer.Read(o);
                v.Add(vv);
            }

            return v;
        }

        public static void Write(BinaryWriter o, List<Metadata.ActionDescriptor> d)
        {
            o.Write(d != null);

            if (d == null) return;

            int count = d.Count;
            o.Write(count);

            for (int i = 0; i < count; ++i)
            {
                Poli_ActionDescriptorSerializer.Write(o, d[i]);
            }
        }
    }
}
