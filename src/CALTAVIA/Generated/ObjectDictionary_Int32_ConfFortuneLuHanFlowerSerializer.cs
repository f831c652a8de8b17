/*
 * Reads and writes an int-keyed ObjectDictionary through a binary stream, handing each value to
 * the element serializer. Both writers put down a boolean presence flag, the Int32 entry count and
 * then key and value pairs. Read consumes exactly that sequence, so its order must match Write's.
 * The IConfigSerializer members wrap the static methods for callers that hold only an object.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ObjectDictionary_Int32_ConfFortuneLuHanFlowerSerializer : IConfigSerializer
    {
        // LuaWrite
        public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfFortuneLuHanFlower> d)
        {
            // The flag lets Read tell a null dictionary from an empty one: null is byte 0, and
            // empty is byte 1 with count 0.
            o.Write(d != null);
            if (d == null)
                return;
            int j = d.Count;
            o.Write(j);
            foreach (var i in d.Keys)
            {
                // The key is written before its value, which is the order Read expects.
                o.Write(i);
                ConfFortuneLuHanFlowerSerializer.LuaWrite(o, d[i]);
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
            Write(writer, (ObjectDictionary<int, ConfFortuneLuHanFlower>)o);
        }

        // ObjectDictionary`2
        public static ObjectDictionary<int, ConfFortuneLuHanFlower> Read(BinaryReader o)
        {
            if (!o.ReadBoolean())
                return null;
            ObjectDictionary<int, ConfFortuneLuHanFlower> d = null;
            int count = o.ReadInt32();
            // Presizing to the stored count avoids growth while adding; keys compare with the
            // shared Int32 comparer.
            d = new ObjectDictionary<int, ConfFortuneLuHanFlower>(count, Singleton<Int32EqualityComparer>.Instance);
            for (int i = 0; i < count; i++)
            {
                int key = o.ReadInt32();
                ConfFortuneLuHanFlower value = ConfFortuneLuHanFlowerSerializer.Read(o);
                d.Add(key, value);
            }
            return d;
        }

        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfFortuneLuHanFlower> d)
        {
            o.Write(d != null);
            if (d == null)
                return;
            int j = d.Count;
            o.Write(j);
            foreach (var i in d.Keys)
            {
                o.Write(i);
                ConfFortuneLuHanFlowerSerializer.Write(o, d[i]);
            }
        }
    }
}
