/*
 * Turns an ObjectDictionary with int keys into bytes and back, passing each value to the element
 * serializer. Write and LuaWrite use the same framing: a presence flag, an Int32 count, then each
 * key followed by its value. Read consumes that framing in the same order, so Write and Read must
 * change together. The explicit IConfigSerializer members only cast or box around the static
 * methods.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ObjectDictionary_Int32_ConfFortuneJoyCardNormalRankingAwardSerializer : IConfigSerializer
    {
        // LuaWrite
        public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfFortuneJoyCardNormalRankingAward> d)
        {
            // A null dictionary becomes the single byte 0, which Read turns back into null.
            o.Write(d != null);
            if (d == null)
                return;
            int j = d.Count;
            o.Write(j);
            foreach (var i in d.Keys)
            {
                // Example: keys 3 and 7 give flag 1, count 2, then 3, its value, 7, its value.
                o.Write(i);
                ConfFortuneJoyCardNormalRankingAwardSerializer.LuaWrite(o, d[i]);
            }
        }

        public ConfigFieldInfo[] Fields
        {
            get
            {
                // No field metadata is offered for this collection type.
                return null;
            }
        }

        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ObjectDictionary<int, ConfFortuneJoyCardNormalRankingAward>)o);
        }

        // ObjectDictionary`2
        public static ObjectDictionary<int, ConfFortuneJoyCardNormalRankingAward> Read(BinaryReader o)
        {
            if (!o.ReadBoolean())
                return null;
            ObjectDictionary<int, ConfFortuneJoyCardNormalRankingAward> d = null;
            int count = o.ReadInt32();
            // The dictionary is presized from the stored count, and keys compare through the
            // shared Int32 comparer.
            d = new ObjectDictionary<int, ConfFortuneJoyCardNormalRankingAward>(count, Singleton<Int32EqualityComparer>.Instance);
            for (int i = 0; i < count; i++)
            {
                int key = o.ReadInt32();
                ConfFortuneJoyCardNormalRankingAward value = ConfFortuneJoyCardNormalRankingAwardSerializer.Read(o);
                d.Add(key, value);
            }
            return d;
        }

        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfFortuneJoyCardNormalRankingAward> d)
        {
            o.Write(d != null);
            if (d == null)
                return;
            int j = d.Count;
            o.Write(j);
            foreach (var i in d.Keys)
            {
                o.Write(i);
                ConfFortuneJoyCardNormalRankingAwardSerializer.Write(o, d[i]);
            }
        }
    }
}
