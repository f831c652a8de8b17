/*
 * Reads and writes an int-keyed ObjectDictionary of ConfHeroLotteryProbability records as a
 * presence flag, a count, and key and record pairs. The record bytes come from
 * ConfHeroLotteryProbabilitySerializer, and Read walks them in the order Write produced them.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfHeroLotteryProbabilitySerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<int, ConfHeroLotteryProbability>)o); }

        public static ObjectDictionary<int, ConfHeroLotteryProbability> Read(BinaryReader o)
        {
            // A false flag returns null, and no count follows it in the stream.
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<int, ConfHeroLotteryProbability> temp = null;
            var len = o.ReadInt32();
            // A zero count produces an empty dictionary, not null.
            temp = new ObjectDictionary<int, ConfHeroLotteryProbability>(len, Int32EqualityComparer.Instance);
            for (int i = 0; i < len; i++)
            {
                var key = o.ReadInt32();
                var val = ConfHeroLotteryProbabilitySerializer.Read(o);
                temp.Add(key,val);
            }
            return temp;
        }

        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfHeroLotteryProbability> d)
        {
            // Example: {4: p, 6: q} writes true, 2, 4, p, 6, q.
            o.Write(d != null);
            if (d == null) return;
            var count = d.Count;
            o.Write(count);
            foreach (var key in d.Keys)
            {
				o.Write(key);
                ConfHeroLotteryProbabilitySerializer.Write(o, d[key]);
            }
        }
    }
}
