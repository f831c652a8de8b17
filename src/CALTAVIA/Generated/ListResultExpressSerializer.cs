/*
 * Converts a nullable list of ResultExpress records to and from a binary stream. The stream holds
 * a presence flag and an Int32 count, then each element through ResultExpressSerializer in index
 * order. The static Read and Write mirror each other, and the interface members cast and forward
 * to them.
 */
namespace CALTAVIA.Generated
{
    using System.Collections.Generic;
    using System.IO;

    public class ListResultExpressSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader) ;}

        /// <summary>
        /// The cast throws for a non-matching object type; a null argument writes one false byte.
        /// </summary>
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (List<Metadata.ResultExpress>)o); }
        public static List<Metadata.ResultExpress> Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;

            List<Metadata.ResultExpress> v = null;
            // The count also presizes the list, so appending n elements needs no reallocation.
            int n = o.ReadInt32();
            v = new List<Metadata.ResultExpress>(n);
            for (int i = 0; i < n; ++i)
            {
                Metadata.ResultExpress vv;
                vv = ResultExpressSerializer.Read(o);
                v.Add(vv);
            }

            return v;
        }

        public static void Write(BinaryWriter o, List<Metadata.ResultExpress> d)
        {
            o.Write(d != null);

            if (d == null) return;

            int count = d.Count;
            o.Write(count);

            for (int i = 0; i < count; ++i)
            {
                ResultExpressSerializer.Write(o, d[i]);
            }
        }
    }
}
