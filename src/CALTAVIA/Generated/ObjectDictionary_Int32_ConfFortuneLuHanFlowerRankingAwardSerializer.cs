/*
 * Converts an ObjectDictionary with int keys to and from a binary stream, delegating every value
 * to the element serializer. The layout is a presence flag, an Int32 count, and then key and value
 * pairs. Read mirrors Write step for step, so neither can change alone. LuaWrite frames entries
 * the same way but calls the element serializer's LuaWrite instead of Write.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ObjectDictionary_Int32_ConfFortuneLuHanFlowerRankingAwardSerializer : IConfigSerializer
    {
        // LuaWrite
        public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfFortuneLuHanFlowerRankingAward> d)
        {
            // A null dictionary is the lone byte 0; Read returns null on seeing it.
            o.Write(d != null);
            if (d == null)
                return;
            int j = d.Count;
            o.Write(j);
            foreach (var i in d.Keys)
            {
                // Each key takes 4 bytes ahead of its value, so one entry adds 4 bytes plus its
                // value after the 5-byte header.
                o.Write(i);
                ConfFortuneLuHanFlowerRankingAwardSerializer.LuaWrite(o, d[i]);
            }
        }

        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }
        }

        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            // A null argument casts to null and is written as the absent flag; an object of
            // another type fails the cast.
            Write(writer, (ObjectDictionary<int, ConfFortuneLuHanFlowerRankingAward>)o);
        }

        // ObjectDictionary`2
        public static ObjectDictionary<int, ConfFortuneLuHanFlowerRankingAward> Read(BinaryReader o)
        {
            if (!o.ReadBoolean())
                return null;
            ObjectDictionary<int, ConfFortuneLuHanFlowerRankingAward> d = null;
            int count = o.ReadInt32();
            // The stored count sizes the new dictionary up front; keys compare with the shared
            // Int32 comparer.
            d = new ObjectDictionary<int, ConfFortuneLuHanFlowerRankingAward>(count, Singleton<Int32EqualityComparer>.Instance);
            for (int i = 0; i < count; i++)
            {
                int key = o.ReadInt32();
                ConfFortuneLuHanFlowerRankingAward value = ConfFortuneLuHanFlowerRankingAwardSerializer.Read(o);
                d.Add(key, value);
            }
            return d;
        }

        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfFortuneLuHanFlowerRankingAward> d)
        {
            o.Write(d != null);
            if (d == null)
                return;
            int j = d.Count;
            o.Write(j);
            foreach (var i in d.Keys)
            {
                o.Write(i);
                ConfFortuneLuHanFlowerRankingAwardSerializer.Write(o, d[i]);
            }
        }
    }
}
