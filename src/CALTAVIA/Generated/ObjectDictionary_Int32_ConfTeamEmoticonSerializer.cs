/*
 * Moves an int-keyed dictionary of ConfTeamEmoticon values between memory and a binary stream,
 * writing and reading a presence flag, a 32-bit count, then each key and its value in turn.
 * ConfTeamEmoticonSerializer handles the values, and the IConfigSerializer members forward to the
 * static Read and Write.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ObjectDictionary_Int32_ConfTeamEmoticonSerializer : IConfigSerializer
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
                Write(writer, (ObjectDictionary<int, ConfTeamEmoticon>)o);
            }

            public static ObjectDictionary<int, ConfTeamEmoticon> Read(BinaryReader o)
            {
                // The bool read here is the one written as d != null, so false always stands for a
                // null dictionary.
                if (!o.ReadBoolean()) return null;

                ObjectDictionary<int, ConfTeamEmoticon> v = null;
                int n = 0;
                n = o.ReadInt32();
                v = new ObjectDictionary<int, ConfTeamEmoticon>(n, Singleton<Int32EqualityComparer>.Instance);
                for (int i = 0; i < n; ++i)
                {
                    int key;
                    key = o.ReadInt32();
                    ConfTeamEmoticon data;
                    data = ConfTeamEmoticonSerializer.Read(o);
                    v.Add(key, data);
                }

                return v;
            }

 
            public static void Write(BinaryWriter o, ObjectDictionary<int, ConfTeamEmoticon> d)
            {
                o.Write(d != null);
                if (d == null) return;
                int n = d.Count;
                o.Write(n);
                // The value is looked up by key during enumeration, so every key yields exactly
                // one key and value pair in the stream.
                foreach (int key in d.Keys)
                {
                    o.Write(key);
                    ConfTeamEmoticonSerializer.Write(o, d[key]);
                }
            }

        } 
}
