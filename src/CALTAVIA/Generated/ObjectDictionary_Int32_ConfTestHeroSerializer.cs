/*
 * Converts an int-keyed dictionary of ConfTestHero values to and from a binary stream using a
 * presence flag, a 32-bit count and key and value pairs. ConfTestHeroSerializer handles the
 * values, and the interface members forward to the static Read and Write, which keep the same
 * field order.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ObjectDictionary_Int32_ConfTestHeroSerializer : IConfigSerializer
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
                // A null argument casts to null and is written as a single false flag; any other
                // type fails the cast.
                Write(writer, (ObjectDictionary<int, ConfTestHero>)o);
            }

            public static ObjectDictionary<int, ConfTestHero> Read(BinaryReader o)
            {
                if (!o.ReadBoolean()) return null;

                ObjectDictionary<int, ConfTestHero> v = null;
                int n = 0;
                n = o.ReadInt32();
                v = new ObjectDictionary<int, ConfTestHero>(n, Singleton<Int32EqualityComparer>.Instance);
                for (int i = 0; i < n; ++i)
                {
                    int key;
                    key = o.ReadInt32();
                    ConfTestHero data;
                    data = ConfTestHeroSerializer.Read(o);
                    // Each value is read before its key goes into the dictionary, so a failure in
                    // the value reader leaves the partial dictionary unreturned.
                    v.Add(key, data);
                }

                return v;
            }

 
            public static void Write(BinaryWriter o, ObjectDictionary<int, ConfTestHero> d)
            {
                o.Write(d != null);
                if (d == null) return;
                int n = d.Count;
                o.Write(n);
                foreach (int key in d.Keys)
                {
                    o.Write(key);
                    ConfTestHeroSerializer.Write(o, d[key]);
                }
            }

        } 
}
