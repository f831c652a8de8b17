/*
 * Converts a nullable list of ConditionDescriptor records to and from a binary stream. The stream
 * holds a presence flag and an Int32 count, then one element per index, each delegated to
 * Poli_ConditionDescriptorSerializer. Read and Write follow the same order, and the interface
 * members forward to them after a cast from object.
 */
namespace CALTAVIA.Generated
{
    using System.Collections.Generic;
    using System.IO;

    public class ListPoli_ConditionDescriptorSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader) ;}

        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (List<Metadata.ConditionDescriptor>)o); }
        public static List<Metadata.ConditionDescriptor> Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;

            List<Metadata.ConditionDescriptor> v = null;
            // The count is read as a little-endian Int32. A value of zero produces an empty list,
            // and a negative value makes the List constructor throw.
            int n = o.ReadInt32();
            v = new List<Metadata.ConditionDescriptor>(n);
            for (int i = 0; i < n; ++i)
            {
                Metadata.ConditionDescriptor vv;
                vv = Poli_ConditionDescriptorSerializer.Read(o);
                v.Add(vv);
            }

            return v;
        }

        public static void Write(BinaryWriter o, List<Metadata.ConditionDescriptor> d)
        {
            // The flag is written first so that Read can tell a null list from an empty one before
            // it expects a count.
            o.Write(d != null);

            if (d == null) return;

            int count = d.Count;
            o.Write(count);

            for (int i = 0; i < count; ++i)
            {
                Poli_ConditionDescriptorSerializer.Write(o, d[i]);
            }
        }
    }
}
