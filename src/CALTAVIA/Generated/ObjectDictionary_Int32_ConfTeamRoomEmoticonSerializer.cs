/*
 * Serializes an int-keyed dictionary of ConfTeamRoomEmoticon values and rebuilds it, writing a
 * presence flag, the entry count and each key with its value. ConfTeamRoomEmoticonSerializer
 * handles each value, and the IConfigSerializer members pass through to the static methods.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ObjectDictionary_Int32_ConfTeamRoomEmoticonSerializer : IConfigSerializer
        {
            public ConfigFieldInfo[] Fields
            {
                get
                {
                    // The dictionary exposes no field list of its own, so the interface gets null
                    // here.
                    return null;
                }
            }

            object IConfigSerializer.Read(BinaryReader reader)
            {
                return Read(reader);
            }

            void IConfigSerializer.Write(BinaryWriter writer, object o)
            {
                Write(writer, (ObjectDictionary<int, ConfTeamRoomEmoticon>)o);
            }

            public static ObjectDictionary<int, ConfTeamRoomEmoticon> Read(BinaryReader o)
            {
                // After a true flag the count and pairs follow; after a false one nothing more
                // belongs to this dictionary.
                if (!o.ReadBoolean()) return null;

                ObjectDictionary<int, ConfTeamRoomEmoticon> v = null;
                int n = 0;
                n = o.ReadInt32();
                v = new ObjectDictionary<int, ConfTeamRoomEmoticon>(n, Singleton<Int32EqualityComparer>.Instance);
                for (int i = 0; i < n; ++i)
                {
                    int key;
                    key = o.ReadInt32();
                    ConfTeamRoomEmoticon data;
                    data = ConfTeamRoomEmoticonSerializer.Read(o);
                    v.Add(key, data);
                }

                return v;
            }

 
            public static void Write(BinaryWriter o, ObjectDictionary<int, ConfTeamRoomEmoticon> d)
            {
                // Three entries give 1 flag byte, 4 count bytes and three 4-byte keys, each
                // followed by its value bytes.
                o.Write(d != null);
                if (d == null) return;
                int n = d.Count;
                o.Write(n);
                foreach (int key in d.Keys)
                {
                    o.Write(key);
                    ConfTeamRoomEmoticonSerializer.Write(o, d[key]);
                }
            }

        } 
}
