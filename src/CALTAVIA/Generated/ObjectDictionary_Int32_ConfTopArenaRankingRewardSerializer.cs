/*
 * Serializes an int-keyed dictionary of ConfTopArenaRankingReward values through Write or
 * LuaWrite, with Read rebuilding the Write form. Both writers produce a presence flag, a 32-bit
 * count and key and value pairs, and differ only in which ConfTopArenaRankingRewardSerializer
 * method writes each value. The IConfigSerializer members forward to Read and Write.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ObjectDictionary_Int32_ConfTopArenaRankingRewardSerializer : IConfigSerializer
        {

            /// <summary>
            /// Keeps the flag, count and key order of Write but routes every value through
            /// ConfTopArenaRankingRewardSerializer.LuaWrite.
            /// </summary>
            public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfTopArenaRankingReward> d)
            {
                o.Write(d != null);
                if (d == null) return;
                int n = d.Count;
                o.Write(n);
                foreach (int key in d.Keys)
                {
                    o.Write(key);
                    ConfTopArenaRankingRewardSerializer.LuaWrite(o, d[key]);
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
                Write(writer, (ObjectDictionary<int, ConfTopArenaRankingReward>)o);
            }

            public static ObjectDictionary<int, ConfTopArenaRankingReward> Read(BinaryReader o)
            {
                if (!o.ReadBoolean()) return null;

                ObjectDictionary<int, ConfTopArenaRankingReward> v = null;
                int n = 0;
                // The count read here is passed to the constructor and bounds the loop, so it must
                // equal the number of pairs written.
                n = o.ReadInt32();
                v = new ObjectDictionary<int, ConfTopArenaRankingReward>(n, Singleton<Int32EqualityComparer>.Instance);
                for (int i = 0; i < n; ++i)
                {
                    int key;
                    key = o.ReadInt32();
                    ConfTopArenaRankingReward data;
                    data = ConfTopArenaRankingRewardSerializer.Read(o);
                    v.Add(key, data);
                }

                return v;
            }

 
            public static void Write(BinaryWriter o, ObjectDictionary<int, ConfTopArenaRankingReward> d)
            {
                // A null dictionary writes only the false flag, and Read returns null for it.
                o.Write(d != null);
                if (d == null) return;
                int n = d.Count;
                o.Write(n);
                foreach (int key in d.Keys)
                {
                    o.Write(key);
                    ConfTopArenaRankingRewardSerializer.Write(o, d[key]);
                }
            }

        } 
}
