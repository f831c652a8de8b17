/*
 * Turns a dictionary of ConfSystemIconGfx values keyed by int into bytes and back, with the static
 * Read and Write doing the work and the IConfigSerializer members forwarding to them. The stream
 * holds a presence flag, then a 32-bit entry count, then each key followed by its value as handled
 * by ConfSystemIconGfxSerializer, so Read must see exactly the bytes Write produced.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ObjectDictionary_Int32_ConfSystemIconGfxSerializer : IConfigSerializer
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
                Write(writer, (ObjectDictionary<int, ConfSystemIconGfx>)o);
            }

            public static ObjectDictionary<int, ConfSystemIconGfx> Read(BinaryReader o)
            {
                // A false flag means Write was given null, so null is returned and nothing else is
                // read from the stream.
                if (!o.ReadBoolean()) return null;

                ObjectDictionary<int, ConfSystemIconGfx> v = null;
                int n = 0;
                n = o.ReadInt32();
                v = new ObjectDictionary<int, ConfSystemIconGfx>(n, Singleton<Int32EqualityComparer>.Instance);
                for (int i = 0; i < n; ++i)
                {
                    int key;
                    key = o.ReadInt32();
                    ConfSystemIconGfx data;
                    data = ConfSystemIconGfxSerializer.Read(o);
                    v.Add(key, data);
                }

                return v;
            }

 
            public static void Write(BinaryWriter o, ObjectDictionary<int, ConfSystemIconGfx> d)
            {
                o.Write(d != null);
                // A null dictionary costs one byte; an empty one costs five, the true flag plus a
                // count of 0.
                if (d == null) return;
                int n = d.Count;
                o.Write(n);
                foreach (int key in d.Keys)
                {
                    o.Write(key);
                    ConfSystemIconGfxSerializer.Write(o, d[key]);
                }
            }

        } 
}
