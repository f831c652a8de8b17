/*
 * Writes an int-keyed dictionary of ConfTeamRandomDungeonMission values in two ways and reads the
 * ordinary form back. Write and LuaWrite lay out the same outer frame, a presence flag, a 32-bit
 * count and each key followed by its value, but they hand the values to
 * ConfTeamRandomDungeonMissionSerializer.Write and LuaWrite respectively. Read undoes only the
 * Write layout, and the IConfigSerializer members forward to Read and Write.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ObjectDictionary_Int32_ConfTeamRandomDungeonMissionSerializer : IConfigSerializer
        {

            /// <summary>
            /// Same outer frame as Write, flag, count and then keys in enumeration order, but each
            /// value goes through the element serializer's LuaWrite, so its bytes are whatever that
            /// method produces.
            /// </summary>
            public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfTeamRandomDungeonMission> d)
            {
                o.Write(d != null);
                if (d == null) return;
                int n = d.Count;
                o.Write(n);
                foreach (int key in d.Keys)
                {
                    o.Write(key);
                    ConfTeamRandomDungeonMissionSerializer.LuaWrite(o, d[key]);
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
                Write(writer, (ObjectDictionary<int, ConfTeamRandomDungeonMission>)o);
            }

            public static ObjectDictionary<int, ConfTeamRandomDungeonMission> Read(BinaryReader o)
            {
                // Null comes back when the writer recorded a null dictionary; otherwise a count
                // and that many pairs must follow.
                if (!o.ReadBoolean()) return null;

                ObjectDictionary<int, ConfTeamRandomDungeonMission> v = null;
                int n = 0;
                n = o.ReadInt32();
                v = new ObjectDictionary<int, ConfTeamRandomDungeonMission>(n, Singleton<Int32EqualityComparer>.Instance);
                for (int i = 0; i < n; ++i)
                {
                    int key;
                    key = o.ReadInt32();
                    ConfTeamRandomDungeonMission data;
                    data = ConfTeamRandomDungeonMissionSerializer.Read(o);
                    v.Add(key, data);
                }

                return v;
            }

 
            public static void Write(BinaryWriter o, ObjectDictionary<int, ConfTeamRandomDungeonMission> d)
            {
                o.Write(d != null);
                if (d == null) return;
                int n = d.Count;
                o.Write(n);
                // For one entry this writes true, a count of 1, then the 4-byte key and the value
                // bytes.
                foreach (int key in d.Keys)
                {
                    o.Write(key);
                    ConfTeamRandomDungeonMissionSerializer.Write(o, d[key]);
                }
            }

        } 
}
