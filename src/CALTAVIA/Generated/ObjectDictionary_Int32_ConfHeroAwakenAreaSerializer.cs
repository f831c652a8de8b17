/*
 * Encodes an int-keyed ObjectDictionary of ConfHeroAwakenArea records to a binary stream and
 * decodes it back. The layout is a bool presence flag, an Int32 count, and then key and record
 * pairs, with each record handled by ConfHeroAwakenAreaSerializer.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfHeroAwakenAreaSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<int, ConfHeroAwakenArea>)o); }

        public static ObjectDictionary<int, ConfHeroAwakenArea> Read(BinaryReader o)
        {
            // False means Write was given null, so null is returned before any count is read.
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<int, ConfHeroAwakenArea> temp = null;
            var len = o.ReadInt32();
            // Capacity comes from the stored count, and lookups use the shared Int32 comparer.
            temp = new ObjectDictionary<int, ConfHeroAwakenArea>(len, Int32EqualityComparer.Instance);
            for (int i = 0; i < len; i++)
            {
                var key = o.ReadInt32();
                var val = ConfHeroAwakenAreaSerializer.Read(o);
                temp.Add(key,val);
            }
            return temp;
        }

        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfHeroAwakenArea> d)
        {
            o.Write(d != null);
            if (d == null) return;
            var count = d.Count;
            o.Write(count);
            // Keys go out in the order d.Keys yields them, and Read adds them back in that same
            // order.
            foreach (var key in d.Keys)
            {
				o.Write(key);
                ConfHeroAwakenAreaSerializer.Write(o, d[key]);
            }
        }
    }
}
