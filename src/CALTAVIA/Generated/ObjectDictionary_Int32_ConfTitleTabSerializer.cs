/*
 * Moves an int-keyed dictionary of ConfTitleTab values to and from a binary stream as a presence
 * flag, a 32-bit count and key and value pairs. ConfTitleTabSerializer handles the values, and the
 * interface members forward to the static Read and Write.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ObjectDictionary_Int32_ConfTitleTabSerializer : IConfigSerializer
        {
            public ConfigFieldInfo[] Fields
            {
                get
                {
                    // Null stands for having no field list for this dictionary type.
                    return null;
                }
            }

            object IConfigSerializer.Read(BinaryReader reader)
            {
                return Read(reader);
            }

            void IConfigSerializer.Write(BinaryWriter writer, object o)
            {
                Write(writer, (ObjectDictionary<int, ConfTitleTab>)o);
            }

            public static ObjectDictionary<int, ConfTitleTab> Read(BinaryReader o)
            {
                // The flag comes first because Write always writes it before anything else.
                if (!o.ReadBoolean()) return null;

                ObjectDictionary<int, ConfTitleTab> v = null;
                int n = 0;
                n = o.ReadInt32();
                v = new ObjectDictionary<int, ConfTitleTab>(n, Singleton<Int32EqualityComparer>.Instance);
                for (int i = 0; i < n; ++i)
                {
                    int key;
                    key = o.ReadInt32();
                    ConfTitleTab data;
                    data = ConfTitleTabSerializer.Read(o);
                    v.Add(key, data);
                }

                return v;
            }

 
            public static void Write(BinaryWriter o, ObjectDictionary<int, ConfTitleTab> d)
            {
                // An empty dictionary still writes true and a 0 count, so Read returns an empty
                // dictionary, not null.
                o.Write(d != null);
                if (d == null) return;
                int n = d.Count;
                o.Write(n);
                foreach (int key in d.Keys)
                {
                    o.Write(key);
                    ConfTitleTabSerializer.Write(o, d[key]);
                }
            }

        } 
}
