/*
 * Writes an int-keyed dictionary of ConfTopArenaMilitaryRank values in two forms, Write and
 * LuaWrite, and reads the Write form back with Read. Both writers emit a presence flag, a 32-bit
 * count and each key followed by its value, passing values to the matching
 * ConfTopArenaMilitaryRankSerializer method. The interface members forward to Read and Write.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ObjectDictionary_Int32_ConfTopArenaMilitaryRankSerializer : IConfigSerializer
        {

            /// <summary>
            /// Same frame as Write, with values written by
            /// ConfTopArenaMilitaryRankSerializer.LuaWrite instead.
            /// </summary>
            public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfTopArenaMilitaryRank> d)
            {
                o.Write(d != null);
                if (d == null) return;
                int n = d.Count;
                o.Write(n);
                foreach (int key in d.Keys)
                {
                    o.Write(key);
                    ConfTopArenaMilitaryRankSerializer.LuaWrite(o, d[key]);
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
                Write(writer, (ObjectDictionary<int, ConfTopArenaMilitaryRank>)o);
            }

            public static ObjectDictionary<int, ConfTopArenaMilitaryRank> Read(BinaryReader o)
            {
                // On true, Read expects the count and then exactly that many key and value pairs
                // in the order Write produced them.
                if (!o.ReadBoolean()) return null;

                ObjectDictionary<int, ConfTopArenaMilitaryRank> v = null;
                int n = 0;
                n = o.ReadInt32();
                v = new ObjectDictionary<int, ConfTopArenaMilitaryRank>(n, Singleton<Int32EqualityComparer>.Instance);
                for (int i = 0; i < n; ++i)
                {
                    int key;
                    key = o.ReadInt32();
                    ConfTopArenaMilitaryRank data;
                    data = ConfTopArenaMilitaryRankSerializer.Read(o);
                    v.Add(key, data);
                }

                return v;
            }

 
            public static void Write(BinaryWriter o, ObjectDictionary<int, ConfTopArenaMilitaryRank> d)
            {
                o.Write(d != null);
                if (d == null) return;
                int n = d.Count;
                o.Write(n);
                // For two entries the stream holds true, a count of 2, then key, value, key, value
                // in enumeration order.
                foreach (int key in d.Keys)
                {
                    o.Write(key);
                    ConfTopArenaMilitaryRankSerializer.Write(o, d[key]);
                }
            }

        } 
}
