/*
 * Reads and writes an int-keyed dictionary of ConfTitleGet values as a presence flag, a 32-bit
 * count, then each 4-byte key followed by its value. ConfTitleGetSerializer handles the values,
 * and the IConfigSerializer members forward to the static methods, whose layouts match.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ObjectDictionary_Int32_ConfTitleGetSerializer : IConfigSerializer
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
                Write(writer, (ObjectDictionary<int, ConfTitleGet>)o);
            }

            public static ObjectDictionary<int, ConfTitleGet> Read(BinaryReader o)
            {
                // False here matches a null passed to Write, so null is returned without reading a
                // count.
                if (!o.ReadBoolean()) return null;

                ObjectDictionary<int, ConfTitleGet> v = null;
                int n = 0;
                n = o.ReadInt32();
                v = new ObjectDictionary<int, ConfTitleGet>(n, Singleton<Int32EqualityComparer>.Instance);
                for (int i = 0; i < n; ++i)
                {
                    int key;
                    key = o.ReadInt32();
                    ConfTitleGet data;
                    data = ConfTitleGetSerializer.Read(o);
                    v.Add(key, data);
                }

                return v;
            }

 
            public static void Write(BinaryWriter o, ObjectDictionary<int, ConfTitleGet> d)
            {
                o.Write(d != null);
                if (d == null) return;
                int n = d.Count;
                o.Write(n);
                // The key is written before its value, the same order Read expects.
                foreach (int key in d.Keys)
                {
                    o.Write(key);
                    ConfTitleGetSerializer.Write(o, d[key]);
                }
            }

        } 
}
