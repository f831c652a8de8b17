/*
 * Reads and writes an int-keyed dictionary of ConfTeamRewardEmoticon values as a presence flag, a
 * 32-bit count and key and value pairs. Values go through ConfTeamRewardEmoticonSerializer, and
 * the interface Read and Write members only forward to the static versions, which mirror each
 * other.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ObjectDictionary_Int32_ConfTeamRewardEmoticonSerializer : IConfigSerializer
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
                Write(writer, (ObjectDictionary<int, ConfTeamRewardEmoticon>)o);
            }

            public static ObjectDictionary<int, ConfTeamRewardEmoticon> Read(BinaryReader o)
            {
                if (!o.ReadBoolean()) return null;

                ObjectDictionary<int, ConfTeamRewardEmoticon> v = null;
                int n = 0;
                n = o.ReadInt32();
                // Keys compare through the Int32EqualityComparer instance from Singleton; each key
                // is read as 4 bytes before its value.
                v = new ObjectDictionary<int, ConfTeamRewardEmoticon>(n, Singleton<Int32EqualityComparer>.Instance);
                for (int i = 0; i < n; ++i)
                {
                    int key;
                    key = o.ReadInt32();
                    ConfTeamRewardEmoticon data;
                    data = ConfTeamRewardEmoticonSerializer.Read(o);
                    v.Add(key, data);
                }

                return v;
            }

 
            public static void Write(BinaryWriter o, ObjectDictionary<int, ConfTeamRewardEmoticon> d)
            {
                o.Write(d != null);
                if (d == null) return;
                int n = d.Count;
                o.Write(n);
                // Pairs are written in the dictionary's enumeration order, so Read rebuilds them
                // in that order too.
                foreach (int key in d.Keys)
                {
                    o.Write(key);
                    ConfTeamRewardEmoticonSerializer.Write(o, d[key]);
                }
            }

        } 
}
