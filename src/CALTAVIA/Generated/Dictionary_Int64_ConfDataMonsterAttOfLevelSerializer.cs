/*
 * Serializes a dictionary keyed by 64-bit integers with ConfDataMonsterAttOfLevel values. The
 * layout is a presence flag and a 32-bit count, then for each entry an eight-byte key followed by
 * the value encoded by its own serializer.
 */
using System.IO;
namespace CALTAVIA.Generated
{
    public class Dictionary_Int64_ConfDataMonsterAttOfLevelSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Dictionary_Int64_ConfDataMonsterAttOfLevelSerializer.Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Dictionary_Int64_ConfDataMonsterAttOfLevelSerializer.Write(writer, (System.Collections.Generic.Dictionary<long, ConfDataMonsterAttOfLevel>)o);
        }
        public static System.Collections.Generic.Dictionary<long, ConfDataMonsterAttOfLevel> Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            System.Collections.Generic.Dictionary<long, ConfDataMonsterAttOfLevel> m = null;
            {
                int count = o.ReadInt32();
                // The count sets both the initial capacity and the loop length; the comparer comes
                // from Singleton<Int64EqualityComparer>.Instance.
                m = new System.Collections.Generic.Dictionary<long, ConfDataMonsterAttOfLevel>(count, Singleton<Int64EqualityComparer>.Instance);
                for (int i = 0; i < count; ++i)
                {
                    // Keys and values alternate per entry, so the value's serializer must consume
                    // exactly its own bytes before the next key is read. A duplicate key makes Add
                    // throw.
                    long _k = o.ReadInt64();
                    ConfDataMonsterAttOfLevel _v = ConfDataMonsterAttOfLevelSerializer.Read(o);
                    m.Add(_k, _v);
                }
            }
            return m;
        }
        public static void Write(BinaryWriter o, System.Collections.Generic.Dictionary<long, ConfDataMonsterAttOfLevel> d)
        {
            o.Write(d != null);
            if (d == null) return;
            {
                int count = d.Count;
                o.Write(count);
                foreach (var kv in d)
                {
                    // The key is a long, so this overload writes eight bytes, matching ReadInt64
                    // in Read.
                    o.Write(kv.Key);
                    ConfDataMonsterAttOfLevelSerializer.Write(o, kv.Value);
                }
            }
        }
    }
}
