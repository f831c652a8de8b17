/*
 * Encodes an int-keyed ObjectDictionary of ConfExploreAttackAward values as a presence flag, a
 * count and key-value pairs, and decodes the same layout. Each value is handed to
 * ConfExploreAttackAwardSerializer.
 */
using System.IO;

namespace CALTAVIA.Generated
{
public class ObjectDictionary_Int32_ConfExploreAttackAwardSerializer : IConfigSerializer
{
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<int, ConfExploreAttackAward>)o); }
    public static ObjectDictionary<int, ConfExploreAttackAward> Read(BinaryReader o)
    {
        if (!o.ReadBoolean()) return null;
        ObjectDictionary<int, ConfExploreAttackAward> m = null;
        var l = o.ReadInt32();
        m = new ObjectDictionary<int, ConfExploreAttackAward>(l, Singleton<Int32EqualityComparer>.Instance);
        for (var i = 0; i < l; i++)
        {
            var k = o.ReadInt32();
            var n = ConfExploreAttackAwardSerializer.Read(o);
            m.Add(k, n);
        }
        return m;
    }
    public static void Write(BinaryWriter o, ObjectDictionary<int, ConfExploreAttackAward> d)
    {
        // Written before anything else so that Read can tell a null dictionary (false, one byte)
        // from an empty one (true, then a count of 0).
        o.Write(d != null);
        if (d == null) return;
        int l = d.Count;
        o.Write(l);
        foreach (var k in d.Keys)
        {
            o.Write(k);
            ConfExploreAttackAwardSerializer.Write(o, d[k]);
        }
    }
}

}
