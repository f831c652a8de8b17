/*
 * Serializes an int-keyed dictionary of ConfTitle values through Write or LuaWrite and reads the
 * Write form back with Read. Both writers share the frame of presence flag, 32-bit count and key
 * and value pairs, differing only in which ConfTitleSerializer method writes each value. The
 * IConfigSerializer members forward to Read and Write.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ObjectDictionary_Int32_ConfTitleSerializer : IConfigSerializer
        {

            /// <summary>
            /// Mirrors Write for the flag, count and keys, but values go through
            /// ConfTitleSerializer.LuaWrite, so Read cannot be assumed to read this output.
            /// </summary>
            public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfTitle> d)
            {
                o.Write(d != null);
                if (d == null) return;
                int n = d.Count;
                o.Write(n);
                foreach (int key in d.Keys)
                {
                    o.Write(key);
                    ConfTitleSerializer.LuaWrite(o, d[key]);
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
                Write(writer, (ObjectDictionary<int, ConfTitle>)o);
            }

            public static ObjectDictionary<int, ConfTitle> Read(BinaryReader o)
            {
                if (!o.ReadBoolean()) return null;

                ObjectDictionary<int, ConfTitle> v = null;
                int n = 0;
                n = o.ReadInt32();
                // The count and the shared Int32EqualityComparer instance from Singleton are
                // passed to the constructor before any pairs are read.
                v = new ObjectDictionary<int, ConfTitle>(n, Singleton<Int32EqualityComparer>.Instance);
                for (int i = 0; i < n; ++i)
                {
                    int key;
                    key = o.ReadInt32();
                    ConfTitle data;
                    data = ConfTitleSerializer.Read(o);
                    v.Add(key, data);
                }

                return v;
            }

 
            public static void Write(BinaryWriter o, ObjectDictionary<int, ConfTitle> d)
            {
                // Null is one false byte and an empty dictionary is true plus a count of 0, so
                // Read can tell them apart.
                o.Write(d != null);
                if (d == null) return;
                int n = d.Count;
                o.Write(n);
                foreach (int key in d.Keys)
                {
                    o.Write(key);
                    ConfTitleSerializer.Write(o, d[key]);
                }
            }

        } 
}
