/*
 * Converts an int-keyed dictionary of ConfTaskStep values to and from a binary stream: a presence
 * flag, a 32-bit count, then key and value pairs, with each value delegated to
 * ConfTaskStepSerializer. The interface members only forward to the static Read and Write, which
 * mirror each other field for field.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ObjectDictionary_Int32_ConfTaskStepSerializer : IConfigSerializer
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
                Write(writer, (ObjectDictionary<int, ConfTaskStep>)o);
            }

            public static ObjectDictionary<int, ConfTaskStep> Read(BinaryReader o)
            {
                if (!o.ReadBoolean()) return null;

                ObjectDictionary<int, ConfTaskStep> v = null;
                int n = 0;
                n = o.ReadInt32();
                // Keys are compared with the Int32EqualityComparer instance obtained from
                // Singleton.
                v = new ObjectDictionary<int, ConfTaskStep>(n, Singleton<Int32EqualityComparer>.Instance);
                for (int i = 0; i < n; ++i)
                {
                    int key;
                    key = o.ReadInt32();
                    ConfTaskStep data;
                    data = ConfTaskStepSerializer.Read(o);
                    v.Add(key, data);
                }

                return v;
            }

 
            public static void Write(BinaryWriter o, ObjectDictionary<int, ConfTaskStep> d)
            {
                o.Write(d != null);
                // With two entries the output is 1 flag byte, 4 count bytes, then for each entry 4
                // key bytes plus the value bytes from ConfTaskStepSerializer.
                if (d == null) return;
                int n = d.Count;
                o.Write(n);
                foreach (int key in d.Keys)
                {
                    o.Write(key);
                    ConfTaskStepSerializer.Write(o, d[key]);
                }
            }

        } 
}
