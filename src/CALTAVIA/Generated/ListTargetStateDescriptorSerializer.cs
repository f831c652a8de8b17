/*
 * Converts a nullable list of TargetStateDescriptor records to and from a binary stream. The
 * stream holds a presence flag and an Int32 count, then one element per index through
 * TargetStateDescriptorSerializer. The static pair does the work and must stay symmetric, and the
 * interface members cast from object and forward to it.
 */
namespace CALTAVIA.Generated
{
    using System.Collections.Generic;
    using System.IO;

    public class ListTargetStateDescriptorSerializer : IConfigSerializer
    {
        /// <summary>
        /// Returns null, so no field descriptions are offered for this list type.
        /// </summary>
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader) ;}

        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (List<Metadata.TargetStateDescriptor>)o); }
        public static List<Metadata.TargetStateDescriptor> Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;

            List<Metadata.TargetStateDescriptor> v = null;
            // A negative count makes the List constructor throw ArgumentOutOfRangeException; zero
            // produces an empty list.
            int n = o.ReadInt32();
            v = new List<Metadata.TargetStateDescriptor>(n);
            for (int i = 0; i < n; ++i)
            {
                Metadata.TargetStateDescriptor vv;
                vv = TargetStateDescriptorSerializer.Read(o);
                v.Add(vv);
            }

            return v;
        }

        public static void Write(BinaryWriter o, List<Metadata.TargetStateDescriptor> d)
        {
            o.Write(d != null);

            if (d == null) return;

            // Example: a null list writes one byte, and a two-element list writes a true byte, the
            // count 2, then two descriptor records.
            int count = d.Count;
            o.Write(count);

            for (int i = 0; i < count; ++i)
            {
                TargetStateDescriptorSerializer.Write(o, d[i]);
            }
        }
    }
}
