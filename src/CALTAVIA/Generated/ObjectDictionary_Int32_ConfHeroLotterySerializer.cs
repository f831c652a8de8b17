/*
 * Binary round trip for an int-keyed ObjectDictionary of ConfHeroLottery records. Write emits a
 * presence flag, a count, and then each key followed by its record, and ConfHeroLotterySerializer
 * encodes each record.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfHeroLotterySerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<int, ConfHeroLottery>)o); }

        public static ObjectDictionary<int, ConfHeroLottery> Read(BinaryReader o)
        {
            // False is written only for null, so null is returned here.
            if (!o.ReadBoolean()) return null;
            ObjectDictionary<int, ConfHeroLottery> temp = null;
            var len = o.ReadInt32();
            // Capacity comes from the count written by Write.
            temp = new ObjectDictionary<int, ConfHeroLottery>(len, Int32EqualityComparer.Instance);
            for (int i = 0; i < len; i++)
            {
                var key = o.ReadInt32();
                var val = ConfHeroLotterySerializer.Read(o);
                temp.Add(key,val);
            }
            return temp;
        }

        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfHeroLottery> d)
        {
            o.Write(d != null);
            if (d == null) return;
            var count = d.Count;
            o.Write(count);
            // Keys are written in d.Keys order, and Read adds them in the same order.
            foreach (var key in d.Keys)
            {
				o.Write(key);
                ConfHeroLotterySerializer.Write(o, d[key]);
            }
        }
    }
}
