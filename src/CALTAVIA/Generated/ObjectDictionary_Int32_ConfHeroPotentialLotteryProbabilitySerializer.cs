/*
 * Encodes and decodes an int-keyed ObjectDictionary of ConfHeroPotentialLotteryProbability
 * records. The stream is a presence flag, a count, and then each key followed by its record. Read
 * and Write use ConfHeroPotentialLotteryProbabilitySerializer's Read and Write, while LuaWrite
 * keeps the same outer framing but hands each record to that serializer's LuaWrite instead.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfHeroPotentialLotteryProbabilitySerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        /// <summary>
        /// A null reference casts fine and becomes a false flag; an object of another type throws
        /// InvalidCastException.
        /// </summary>
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<int, ConfHeroPotentialLotteryProbability>)o); }

        public static ObjectDictionary<int, ConfHeroPotentialLotteryProbability> Read(BinaryReader o)
        {
            // Return null on a false flag, mirroring Write's null branch.
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<int, ConfHeroPotentialLotteryProbability> temp = null;
            var len = o.ReadInt32();
            // The stored count sizes the dictionary, so an empty one comes back empty, not null.
            temp = new ObjectDictionary<int, ConfHeroPotentialLotteryProbability>(len, Int32EqualityComparer.Instance);
            for (int i = 0; i < len; i++)
            {
                var key = o.ReadInt32();
                var val = ConfHeroPotentialLotteryProbabilitySerializer.Read(o);
                temp.Add(key,val);
            }
            return temp;
        }

        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfHeroPotentialLotteryProbability> d)
        {
            // Example: {1: a, 8: b} writes true, 2, 1, a, 8, b.
            o.Write(d != null);
            if (d == null) return;
            var count = d.Count;
            o.Write(count);
            foreach (var key in d.Keys)
            {
				o.Write(key);
                ConfHeroPotentialLotteryProbabilitySerializer.Write(o, d[key]);
            }
        }

        /// <summary>
        /// Only the record bytes differ from Write's output; the flag, count and key order are the
        /// same.
        /// </summary>
        public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfHeroPotentialLotteryProbability> d)
        {
            o.Write(d != null);
            if (d == null) return;
            var count = d.Count;
            o.Write(count);
            foreach (var key in d.Keys)
            {
				o.Write(key);
                ConfHeroPotentialLotteryProbabilitySerializer.LuaWrite(o, d[key]);
            }
        }
    }
}
