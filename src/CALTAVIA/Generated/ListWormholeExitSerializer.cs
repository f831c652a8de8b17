/*
 * Converts a nullable list of WormholeExit records to and from a binary stream. The stream holds a
 * presence flag and an Int32 count, then each exit through WormholeExitSerializer in index order.
 * The static Read and Write mirror each other, and the interface members cast and forward to them.
 */
namespace CALTAVIA.Generated
{
    using System.Collections.Generic;
    using System.IO;

    public class ListWormholeExitSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader) ;}

        /// <summary>
        /// A wrong object type makes the cast throw, and null writes a single false flag.
        /// </summary>
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (List<Metadata.WormholeExit>)o); }
        public static List<Metadata.WormholeExit> Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;

            List<Metadata.WormholeExit> v = null;
            int n = o.ReadInt32();
            // The count presizes the list; zero returns an empty list and a negative count throws
            // in the constructor.
            v = new List<Metadata.WormholeExit>(n);
            for (int i = 0; i < n; ++i)
            {
                Metadata.WormholeExit vv;
                vv = WormholeExitSerializer.Read(o);
                v.Add(vv);
            }

            return v;
        }

        public static void Write(BinaryWriter o, List<Metadata.WormholeExit> d)
        {
            o.Write(d != null);

            if (d == null) return;

            int count = d.Count;
            o.Write(count);

            for (int i = 0; i < count; ++i)
            {
                WormholeExitSerializer.Write(o, d[i]);
            }
        }
    }
}
