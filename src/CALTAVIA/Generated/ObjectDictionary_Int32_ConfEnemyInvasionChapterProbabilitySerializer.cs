/*
 * Serializes an int-keyed ObjectDictionary of ConfEnemyInvasionChapterProbability values and reads
 * it back. The stream holds a presence flag, an Int32 count, then each key followed by its value,
 * and ConfEnemyInvasionChapterProbabilitySerializer handles the values.
 */
using System.IO;

namespace CALTAVIA.Generated
{
public class ObjectDictionary_Int32_ConfEnemyInvasionChapterProbabilitySerializer : IConfigSerializer
{
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<int, ConfEnemyInvasionChapterProbability>)o); }
    public static ObjectDictionary<int, ConfEnemyInvasionChapterProbability> Read(BinaryReader o)
    {
        if (!o.ReadBoolean()) return null;
        ObjectDictionary<int, ConfEnemyInvasionChapterProbability> m = null;
        var l = o.ReadInt32();
        m = new ObjectDictionary<int, ConfEnemyInvasionChapterProbability>(l, Singleton<Int32EqualityComparer>.Instance);
        for (var i = 0; i < l; i++)
        {
            var k = o.ReadInt32();
            // The element serializer reads from the same reader, so it must consume exactly the
            // bytes its Write produced. Otherwise the next ReadInt32 takes part of a value as a
            // key and every later entry is misread.
            var n = ConfEnemyInvasionChapterProbabilitySerializer.Read(o);
            m.Add(k, n);
        }
        return m;
    }
    public static void Write(BinaryWriter o, ObjectDictionary<int, ConfEnemyInvasionChapterProbability> d)
    {
        o.Write(d != null);
        if (d == null) return;
        int l = d.Count;
        o.Write(l);
        foreach (var k in d.Keys)
        {
            o.Write(k);
            ConfEnemyInvasionChapterProbabilitySerializer.Write(o, d[k]);
        }
    }
}

}
