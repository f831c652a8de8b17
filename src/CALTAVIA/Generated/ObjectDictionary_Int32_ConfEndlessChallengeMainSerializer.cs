/*
 * Converts an int-keyed ObjectDictionary of ConfEndlessChallengeMain values to and from a binary
 * stream. The layout is a presence flag, an entry count, and then one key-value pair per entry,
 * with each value handled by ConfEndlessChallengeMainSerializer. The IConfigSerializer members
 * forward to the static Read and Write, so both paths share one layout.
 */
using System.IO;

namespace CALTAVIA.Generated
{
public class ObjectDictionary_Int32_ConfEndlessChallengeMainSerializer : IConfigSerializer
{
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<int, ConfEndlessChallengeMain>)o); }
    public static ObjectDictionary<int, ConfEndlessChallengeMain> Read(BinaryReader o)
    {
        // A false flag means Write was given null, so no count or entries follow and null is
        // returned.
        if (!o.ReadBoolean()) return null;
        ObjectDictionary<int, ConfEndlessChallengeMain> m = null;
        var l = o.ReadInt32();
        m = new ObjectDictionary<int, ConfEndlessChallengeMain>(l, Singleton<Int32EqualityComparer>.Instance);
        for (var i = 0; i < l; i++)
        {
            var k = o.ReadInt32();
            var n = ConfEndlessChallengeMainSerializer.Read(o);
            m.Add(k, n);
        }
        return m;
    }
    public static void Write(BinaryWriter o, ObjectDictionary<int, ConfEndlessChallengeMain> d)
    {
        o.Write(d != null);
        if (d == null) return;
        int l = d.Count;
        o.Write(l);
        foreach (var k in d.Keys)
        {
            o.Write(k);
            ConfEndlessChallengeMainSerializer.Write(o, d[k]);
        }
    }
}

}
