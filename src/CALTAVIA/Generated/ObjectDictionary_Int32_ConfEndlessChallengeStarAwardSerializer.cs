/*
 * Reads and writes an int-keyed ObjectDictionary of ConfEndlessChallengeStarAward values as a
 * presence flag, a count and key-value pairs. Each value is passed to
 * ConfEndlessChallengeStarAwardSerializer. Fields returns null for this collection type, and the
 * interface members just forward to the static methods.
 */
using System.IO;

namespace CALTAVIA.Generated
{
public class ObjectDictionary_Int32_ConfEndlessChallengeStarAwardSerializer : IConfigSerializer
{
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<int, ConfEndlessChallengeStarAward>)o); }
    public static ObjectDictionary<int, ConfEndlessChallengeStarAward> Read(BinaryReader o)
    {
        if (!o.ReadBoolean()) return null;
        ObjectDictionary<int, ConfEndlessChallengeStarAward> m = null;
        var l = o.ReadInt32();
        m = new ObjectDictionary<int, ConfEndlessChallengeStarAward>(l, Singleton<Int32EqualityComparer>.Instance);
        for (var i = 0; i < l; i++)
        {
            var k = o.ReadInt32();
            var n = ConfEndlessChallengeStarAwardSerializer.Read(o);
            m.Add(k, n);
        }
        return m;
    }
    public static void Write(BinaryWriter o, ObjectDictionary<int, ConfEndlessChallengeStarAward> d)
    {
        // A null dictionary writes only this one-byte flag. An empty one writes true plus a
        // four-byte count of 0, five bytes in all, and Read turns that back into an empty
        // dictionary rather than null.
        o.Write(d != null);
        if (d == null) return;
        int l = d.Count;
        o.Write(l);
        foreach (var k in d.Keys)
        {
            o.Write(k);
            ConfEndlessChallengeStarAwardSerializer.Write(o, d[k]);
        }
    }
}

}
