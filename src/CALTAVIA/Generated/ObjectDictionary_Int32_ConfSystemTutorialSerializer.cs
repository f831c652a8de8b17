/*
 * Reads and writes an int-keyed dictionary of ConfSystemTutorial values through BinaryReader and
 * BinaryWriter, the interface members casting or boxing and then calling the static Read and
 * Write. After a leading bool and a 32-bit count, each entry is a 4-byte key followed by whatever
 * ConfSystemTutorialSerializer writes for the value.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ObjectDictionary_Int32_ConfSystemTutorialSerializer : IConfigSerializer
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
                // A null object casts to a null dictionary, which Write records as a single false
                // byte; an object of any other type fails the cast.
                Write(writer, (ObjectDictionary<int, ConfSystemTutorial>)o);
            }

            public static ObjectDictionary<int, ConfSystemTutorial> Read(BinaryReader o)
            {
                if (!o.ReadBoolean()) return null;

                ObjectDictionary<int, ConfSystemTutorial> v = null;
                int n = 0;
                n = o.ReadInt32();
                v = new ObjectDictionary<int, ConfSystemTutorial>(n, Singleton<Int32EqualityComparer>.Instance);
                // Entries are added in stream order, one key then one value each time, so the
                // value reader must consume exactly its own bytes for the next key to line up.
                for (int i = 0; i < n; ++i)
                {
                    int key;
                    key = o.ReadInt32();
                    ConfSystemTutorial data;
                    data = ConfSystemTutorialSerializer.Read(o);
                    v.Add(key, data);
                }

                return v;
            }

 
            public static void Write(BinaryWriter o, ObjectDictionary<int, ConfSystemTutorial> d)
            {
                o.Write(d != null);
                if (d == null) return;
                int n = d.Count;
                o.Write(n);
                foreach (int key in d.Keys)
                {
                    o.Write(key);
                    ConfSystemTutorialSerializer.Write(o, d[key]);
                }
            }

        } 
}
