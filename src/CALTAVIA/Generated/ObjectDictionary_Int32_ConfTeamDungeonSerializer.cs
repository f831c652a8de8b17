/*
 * Serializes an int-keyed dictionary of ConfTeamDungeon values for the config system and reads it
 * back. Write emits a presence flag, the entry count and each key with its value; Read checks the
 * flag, reads the count and loops that many times, calling ConfTeamDungeonSerializer for every
 * value, and the interface members route to both.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ObjectDictionary_Int32_ConfTeamDungeonSerializer : IConfigSerializer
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
                // The object must be this dictionary type or null; null ends up as a single false
                // flag.
                Write(writer, (ObjectDictionary<int, ConfTeamDungeon>)o);
            }

            public static ObjectDictionary<int, ConfTeamDungeon> Read(BinaryReader o)
            {
                if (!o.ReadBoolean()) return null;

                ObjectDictionary<int, ConfTeamDungeon> v = null;
                int n = 0;
                // A count of 0 yields an empty dictionary rather than null, since the flag was
                // already true.
                n = o.ReadInt32();
                v = new ObjectDictionary<int, ConfTeamDungeon>(n, Singleton<Int32EqualityComparer>.Instance);
                for (int i = 0; i < n; ++i)
                {
                    int key;
                    key = o.ReadInt32();
                    ConfTeamDungeon data;
                    data = ConfTeamDungeonSerializer.Read(o);
                    v.Add(key, data);
                }

                return v;
            }

 
            public static void Write(BinaryWriter o, ObjectDictionary<int, ConfTeamDungeon> d)
            {
                o.Write(d != null);
                // Nothing follows the false flag, matching Read, which returns null right after
                // reading it.
                if (d == null) return;
                int n = d.Count;
                o.Write(n);
                foreach (int key in d.Keys)
                {
                    o.Write(key);
                    ConfTeamDungeonSerializer.Write(o, d[key]);
                }
            }

        } 
}
