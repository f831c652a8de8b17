/*
 * Writes and reads an int-keyed ObjectDictionary of ConfExploreMatchEnemy values. The layout is a
 * presence flag, a count and key-value pairs, with values delegated to
 * ConfExploreMatchEnemySerializer.
 */
using System.IO;

namespace CALTAVIA.Generated
{
public class ObjectDictionary_Int32_ConfExploreMatchEnemySerializer : IConfigSerializer
{
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<int, ConfExploreMatchEnemy>)o); }
    public static ObjectDictionary<int, ConfExploreMatchEnemy> Read(BinaryReader o)
    {
        if (!o.ReadBoolean()) return null;
        ObjectDictionary<int, ConfExploreMatchEnemy> m = null;
        var l = o.ReadInt32();
        m = new ObjectDictionary<int, ConfExploreMatchEnemy>(l, Singleton<Int32EqualityComparer>.Instance);
        for (var i = 0; i < l; i++)
        {
            var k = o.ReadInt32();
            var n = ConfExploreMatchEnemySerializer.Read(o);
            m.Add(k, n);
        }
        return m;
    }
    public static void Write(BinaryWriter o, ObjectDictionary<int, ConfExploreMatchEnemy> d)
    {
        o.Write(d != null);
        if (d == null) return;
        int l = d.Count;
        // The count goes out before any pair because Read loops exactly this many times. Writing a
        // different number of pairs than this count would misalign every read that follows.
        o.Write(l);
        foreach (var k in d.Keys)
        {
            o.Write(k);
            ConfExploreMatchEnemySerializer.Write(o, d[k]);
        }
    }
}

}
