/*
 * Reads and writes an int-keyed ObjectDictionary of ConfFactionBadgeSpriteForeground values in a
 * presence flag, count and key-value layout. Values are delegated to
 * ConfFactionBadgeSpriteForegroundSerializer, and the interface members route to the static Read
 * and Write.
 */
using System.IO;

namespace CALTAVIA.Generated
{
public class ObjectDictionary_Int32_ConfFactionBadgeSpriteForegroundSerializer : IConfigSerializer
{
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<int, ConfFactionBadgeSpriteForeground>)o); }
    public static ObjectDictionary<int, ConfFactionBadgeSpriteForeground> Read(BinaryReader o)
    {
        if (!o.ReadBoolean()) return null;
        ObjectDictionary<int, ConfFactionBadgeSpriteForeground> m = null;
        var l = o.ReadInt32();
        // The capacity comes from the stored count, so a dictionary of N entries is allocated
        // once. The shared Int32EqualityComparer instance compares the keys.
        m = new ObjectDictionary<int, ConfFactionBadgeSpriteForeground>(l, Singleton<Int32EqualityComparer>.Instance);
        for (var i = 0; i < l; i++)
        {
            var k = o.ReadInt32();
            var n = ConfFactionBadgeSpriteForegroundSerializer.Read(o);
            m.Add(k, n);
        }
        return m;
    }
    public static void Write(BinaryWriter o, ObjectDictionary<int, ConfFactionBadgeSpriteForeground> d)
    {
        o.Write(d != null);
        if (d == null) return;
        int l = d.Count;
        o.Write(l);
        foreach (var k in d.Keys)
        {
            o.Write(k);
            ConfFactionBadgeSpriteForegroundSerializer.Write(o, d[k]);
        }
    }
}

}
