/*
 * Stores an int-keyed dictionary of ConfTask values as a bool, a 32-bit count and that many key
 * and value pairs, and rebuilds it from the same bytes. ConfTaskSerializer handles each value, and
 * the IConfigSerializer members pass straight through to the static methods.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ObjectDictionary_Int32_ConfTaskSerializer : IConfigSerializer
        {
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
                Write(writer, (ObjectDictionary<int, ConfTask>)o);
            }

            public static ObjectDictionary<int, ConfTask> Read(BinaryReader o)
            {
                if (!o.ReadBoolean()) return null;

                ObjectDictionary<int, ConfTask> v = null;
                int n = 0;
                // This count is handed to the new dictionary's constructor and also bounds the
                // loop, so it must match the number of pairs that follow.
                n = o.ReadInt32();
                v = new ObjectDictionary<int, ConfTask>(n, Singleton<Int32EqualityComparer>.Instance);
                for (int i = 0; i < n; ++i)
                {
                    int key;
                    key = o.ReadInt32();
                    ConfTask data;
                    data = ConfTaskSerializer.Read(o);
                    v.Add(key, data);
                }

                return v;
            }

 
            public static void Write(BinaryWriter o, ObjectDictionary<int, ConfTask> d)
            {
                o.Write(d != null);
                if (d == null) return;
                int n = d.Count;
                o.Write(n);
                // Keys come out in the dictionary's own enumeration order, and Read adds them back
                // in that same order.
                foreach (int key in d.Keys)
                {
                    o.Write(key);
                    ConfTaskSerializer.Write(o, d[key]);
                }
            }

        } 
}
