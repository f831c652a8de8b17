/*
 * Serializes an int-keyed ObjectDictionary of ConfFactionGamblingAwardQuality values and reads
 * them back. The layout is a presence flag, an Int32 count, then each key followed by a value
 * encoded by ConfFactionGamblingAwardQualitySerializer.
 */
using System.IO;

namespace CALTAVIA.Generated
{
public class ObjectDictionary_Int32_ConfFactionGamblingAwardQualitySerializer : IConfigSerializer
{
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<int, ConfFactionGamblingAwardQuality>)o); }
    public static ObjectDictionary<int, ConfFactionGamblingAwardQuality> Read(BinaryReader o)
    {
        if (!o.ReadBoolean()) return null;
        ObjectDictionary<int, ConfFactionGamblingAwardQuality> m = null;
        var l = o.ReadInt32();
        m = new ObjectDictionary<int, ConfFactionGamblingAwardQuality>(l, Singleton<Int32EqualityComparer>.Instance);
        for (var i = 0; i < l; i++)
        {
            var k = o.ReadInt32();
            var n = ConfFactionGamblingAwardQualitySerializer.Read(o);
            m.Add(k, n);
        }
        return m;
    }
    public static void Write(BinaryWriter o, ObjectDictionary<int, ConfFactionGamblingAwardQuality> d)
    {
        o.Write(d != null);
        if (d == null) return;
        int l = d.Count;
        // Example: three entries write true, then 3, then three key-value pairs, and Read rebuilds
        // a three-entry dictionary from them.
        o.Write(l);
        foreach (var k in d.Keys)
        {
            o.Write(k);
            ConfFactionGamblingAwardQualitySerializer.Write(o, d[k]);
        }
    }
}

}
