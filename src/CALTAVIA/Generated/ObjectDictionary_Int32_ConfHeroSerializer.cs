/*
 * Converts an int-keyed ObjectDictionary of ConfHero records to a binary stream and back. The
 * stream holds a presence flag, a count, and then each key followed by its record. Write and Read
 * delegate each record to ConfHeroSerializer's Write and Read, while LuaWrite keeps the framing
 * and uses ConfHeroSerializer.LuaWrite for the records.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfHeroSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<int, ConfHero>)o); }

        public static ObjectDictionary<int, ConfHero> Read(BinaryReader o)
        {
            // A false flag means null, and nothing further is consumed.
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<int, ConfHero> temp = null;
            var len = o.ReadInt32();
            // A zero count still returns an empty dictionary, not null.
            temp = new ObjectDictionary<int, ConfHero>(len, Int32EqualityComparer.Instance);
            for (int i = 0; i < len; i++)
            {
                var key = o.ReadInt32();
                var val = ConfHeroSerializer.Read(o);
                temp.Add(key,val);
            }
            return temp;
        }

        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfHero> d)
        {
            // Example: {12: h} writes true, 1, 12, then h's bytes.
            o.Write(d != null);
            if (d == null) return;
            var count = d.Count;
            o.Write(count);
            foreach (var key in d.Keys)
            {
				o.Write(key);
                ConfHeroSerializer.Write(o, d[key]);
            }
        }

        /// <summary>
        /// Matches Write's flag, count and key order; only the per-record encoding differs.
        /// </summary>
        public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfHero> d)
        {
            o.Write(d != null);
            if (d == null) return;
            var count = d.Count;
            o.Write(count);
            foreach (var key in d.Keys)
            {
				o.Write(key);
                ConfHeroSerializer.LuaWrite(o, d[key]);
            }
        }
    }
}
