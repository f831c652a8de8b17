/*
 * Turns an int-keyed dictionary of ConfTeamRandomDungeon values into bytes through either Write or
 * LuaWrite, and rebuilds it with Read. Both writers emit a presence flag, a 32-bit count, then
 * each key and its value; they differ only in which ConfTeamRandomDungeonSerializer method writes
 * the values. Read pairs with Write, and the interface members forward to those two.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ObjectDictionary_Int32_ConfTeamRandomDungeonSerializer : IConfigSerializer
        {

            /// <summary>
            /// Handles null the same way Write does, a single false byte, and otherwise writes the
            /// count before the pairs.
            /// </summary>
            public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfTeamRandomDungeon> d)
            {
                o.Write(d != null);
                if (d == null) return;
                int n = d.Count;
                o.Write(n);
                foreach (int key in d.Keys)
                {
                    o.Write(key);
                    ConfTeamRandomDungeonSerializer.LuaWrite(o, d[key]);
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
                Write(writer, (ObjectDictionary<int, ConfTeamRandomDungeon>)o);
            }

            public static ObjectDictionary<int, ConfTeamRandomDungeon> Read(BinaryReader o)
            {
                if (!o.ReadBoolean()) return null;

                ObjectDictionary<int, ConfTeamRandomDungeon> v = null;
                int n = 0;
                // The stream's count drives both the constructor argument and the loop, so a
                // reader placed at the wrong offset reads a wrong count.
                n = o.ReadInt32();
                v = new ObjectDictionary<int, ConfTeamRandomDungeon>(n, Singleton<Int32EqualityComparer>.Instance);
                for (int i = 0; i < n; ++i)
                {
                    int key;
                    key = o.ReadInt32();
                    ConfTeamRandomDungeon data;
                    data = ConfTeamRandomDungeonSerializer.Read(o);
                    v.Add(key, data);
                }

                return v;
            }

 
            public static void Write(BinaryWriter o, ObjectDictionary<int, ConfTeamRandomDungeon> d)
            {
                // Writing d != null first lets Read tell null from empty with one byte.
                o.Write(d != null);
                if (d == null) return;
                int n = d.Count;
                o.Write(n);
                foreach (int key in d.Keys)
                {
                    o.Write(key);
                    ConfTeamRandomDungeonSerializer.Write(o, d[key]);
                }
            }

        } 
}
