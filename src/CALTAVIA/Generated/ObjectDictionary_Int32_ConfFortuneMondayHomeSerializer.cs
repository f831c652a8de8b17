/*
 * Carries an int-keyed ObjectDictionary to and from a binary stream, delegating each value to the
 * element serializer. The framing is a presence flag, an Int32 count, then key and value pairs,
 * and Read walks the same sequence that Write produces. LuaWrite uses identical framing but calls
 * the element serializer's LuaWrite. The explicit interface members adapt the static methods to
 * object-typed callers.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ObjectDictionary_Int32_ConfFortuneMondayHomeSerializer : IConfigSerializer
    {
        // LuaWrite
        public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfFortuneMondayHome> d)
        {
            // Null costs one byte, 0; Read maps that byte back to null.
            o.Write(d != null);
            if (d == null)
                return;
            int j = d.Count;
            o.Write(j);
            foreach (var i in d.Keys)
            {
                // For keys 2 and 5 the stream holds 1, then 2 as the count, then 2, its value, 5,
                // its value.
                o.Write(i);
                ConfFortuneMondayHomeSerializer.LuaWrite(o, d[i]);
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
            // A null object casts to null and is written as absent; any other type throws on the
            // cast.
            Write(writer, (ObjectDictionary<int, ConfFortuneMondayHome>)o);
        }

        // ObjectDictionary`2
        public static ObjectDictionary<int, ConfFortuneMondayHome> Read(BinaryReader o)
        {
            if (!o.ReadBoolean())
                return null;
            ObjectDictionary<int, ConfFortuneMondayHome> d = null;
            int count = o.ReadInt32();
            // The dictionary is sized from the stored count, and keys compare through the shared
            // Int32 comparer.
            d = new ObjectDictionary<int, ConfFortuneMondayHome>(count, Singleton<Int32EqualityComparer>.Instance);
            for (int i = 0; i < count; i++)
            {
                int key = o.ReadInt32();
                ConfFortuneMondayHome value = ConfFortuneMondayHomeSerializer.Read(o);
                d.Add(key, value);
            }
            return d;
        }

        public static void Write(BinaryWriter o, ObjectDictionary<int, ConfFortuneMondayHome> d)
        {
            o.Write(d != null);
            if (d == null)
                return;
            int j = d.Count;
            o.Write(j);
            foreach (var i in d.Keys)
            {
                o.Write(i);
                ConfFortuneMondayHomeSerializer.Write(o, d[i]);
            }
        }
    }
}
