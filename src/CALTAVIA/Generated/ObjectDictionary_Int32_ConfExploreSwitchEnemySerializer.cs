/*
 * Serializes an int-keyed ObjectDictionary of ConfExploreSwitchEnemy values as a presence flag, an
 * Int32 count and key-value pairs, and parses the same format back.
 * ConfExploreSwitchEnemySerializer handles each value.
 */
using System.IO;

namespace CALTAVIA.Generated
{
public class ObjectDictionary_Int32_ConfExploreSwitchEnemySerializer : IConfigSerializer
{
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<int, ConfExploreSwitchEnemy>)o); }
    public static ObjectDictionary<int, ConfExploreSwitchEnemy> Read(BinaryReader o)
    {
        // A false flag returns null immediately. Any true flag is followed by a count and that
        // many key-value pairs, each value being read by the element serializer.
        if (!o.ReadBoolean()) return null;
        ObjectDictionary<int, ConfExploreSwitchEnemy> m = null;
        var l = o.ReadInt32();
        m = new ObjectDictionary<int, ConfExploreSwitchEnemy>(l, Singleton<Int32EqualityComparer>.Instance);
        for (var i = 0; i < l; i++)
        {
            var k = o.ReadInt32();
            var n = ConfExploreSwitchEnemySerializer.Read(o);
            m.Add(k, n);
        }
        return m;
    }
    public static void Write(BinaryWriter o, ObjectDictionary<int, ConfExploreSwitchEnemy> d)
    {
        o.Write(d != null);
        if (d == null) return;
        int l = d.Count;
        o.Write(l);
        foreach (var k in d.Keys)
        {
            o.Write(k);
            ConfExploreSwitchEnemySerializer.Write(o, d[k]);
        }
    }
}

}
