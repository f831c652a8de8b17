/*
 * Turns an int-keyed ObjectDictionary of ConfHeroPotentialUnlock records into bytes and back. The
 * layout is a presence flag, a count, and key and record pairs. Write and Read use
 * ConfHeroPotentialUnlockSerializer's Write and Read for each record, and LuaWrite reuses the
 * framing but calls that serializer's LuaWrite.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfHeroPotentialUnlockSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<int, ConfHeroPotentialUnlock>)o); }

        public static ObjectDictionary<int, ConfHeroPotentialUnlock> Read(BinaryReader o)
        {
            // A false flag is decoded as null, and no count follows it.
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<int, ConfHeroPotentialUnlock> temp = null;
            var len = o.ReadInt32();
            // A zero count produces an empty dictionary, not null.
            temp = new ObjectDictionary<int, ConfHeroPotentialUnlock>(len, Int32EqualityComparer.Instance);
            for (int i = 0; i < len; i++)
            {
                var key = o.ReadInt32();
                var val = ConfHeroPotentialUnlockSerializer.Read(o);
                temp.Add(key,val);
            }
            return temp;
        }

        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfHeroPotentialUnlock> d)
        {
            // Example: {10: u} writes true, 1, 10, then u's bytes; null writes just false.
            o.Write(d != null);
            if (d == null) return;
            var count = d.Count;
            o.Write(count);
            foreach (var key in d.Keys)
            {
				o.Write(key);
                ConfHeroPotentialUnlockSerializer.Write(o, d[key]);
            }
        }

        /// <summary>
        /// The framing is identical to Write. Each record is encoded by the element serializer's
        /// LuaWrite, whereas Read in this class pairs with Write.
        /// </summary>
        public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfHeroPotentialUnlock> d)
        {
            o.Write(d != null);
            if (d == null) return;
            var count = d.Count;
            o.Write(count);
            foreach (var key in d.Keys)
            {
				o.Write(key);
                ConfHeroPotentialUnlockSerializer.LuaWrite(o, d[key]);
            }
        }
    }
}
