/*
 * Converts an int-keyed ObjectDictionary of ConfFactionBadgeSpriteBackground values to and from
 * bytes. The format is a presence flag, a count and key-value pairs, with
 * ConfFactionBadgeSpriteBackgroundSerializer encoding the values. The IConfigSerializer methods
 * forward to the static pair.
 */
using System.IO;

namespace CALTAVIA.Generated
{
public class ObjectDictionary_Int32_ConfFactionBadgeSpriteBackgroundSerializer : IConfigSerializer
{
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
    /// <summary>
    /// A non-null argument of another type makes the cast throw InvalidCastException. A null
    /// argument reaches Write and produces only a false flag.
    /// </summary>
    void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<int, ConfFactionBadgeSpriteBackground>)o); }
    public static ObjectDictionary<int, ConfFactionBadgeSpriteBackground> Read(BinaryReader o)
    {
        if (!o.ReadBoolean()) return null;
        ObjectDictionary<int, ConfFactionBadgeSpriteBackground> m = null;
        var l = o.ReadInt32();
        m = new ObjectDictionary<int, ConfFactionBadgeSpriteBackground>(l, Singleton<Int32EqualityComparer>.Instance);
        for (var i = 0; i < l; i++)
        {
            var k = o.ReadInt32();
            var n = ConfFactionBadgeSpriteBackgroundSerializer.Read(o);
            m.Add(k, n);
        }
        return m;
    }
    public static void Write(BinaryWriter o, ObjectDictionary<int, ConfFactionBadgeSpriteBackground> d)
    {
        o.Write(d != null);
        if (d == null) return;
        int l = d.Count;
        o.Write(l);
        foreach (var k in d.Keys)
        {
            o.Write(k);
            ConfFactionBadgeSpriteBackgroundSerializer.Write(o, d[k]);
        }
    }
}

}
