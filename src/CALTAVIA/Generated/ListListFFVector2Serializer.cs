/*
 * Converts a nullable list of FFVector2 lists to and from a binary stream. The layout is a
 * presence flag, an Int32 count, and then each inner list in index order, handled by
 * ListFFVector2Serializer. The static Read and Write mirror each other, and the interface members
 * forward to them, so a list written here reads back with the same shape.
 */
namespace CALTAVIA.Generated
{
    using System.Collections.Generic;
    using System.IO;

    public class ListListFFVector2Serializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader) ;}

        /// <summary>
        /// The cast throws InvalidCastException for an object of another type, while a null
        /// reference passes the cast and is written as a single false flag.
        /// </summary>
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (List<List<FFVector2>>)o); }
        public static List<List<FFVector2>> Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;

            List<List<FFVector2>> v = null;
            int n = o.ReadInt32();
            v = new List<List<FFVector2>>(n);
            for (int i = 0; i < n; ++i)
            {
                List<FFVector2> vv;
                vv = ListFFVector2Serializer.Read(o);
                v.Add(vv);
            }

            return v;
        }

        public static void Write(BinaryWriter o, List<List<FFVector2>> d)
        {
            o.Write(d != null);

            if (d == null) return;

            int count = d.Count;
            o.Write(count);

            for (int i = 0; i < count; ++i)
            {
                ListFFVector2Serializer.Write(o, d[i]);
            }
        }
    }
}
