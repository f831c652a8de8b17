/*
 * Serializes an int-keyed ObjectDictionary of ConfEquipmentStarLevelUp values to a BinaryWriter
 * and rebuilds it from a BinaryReader. The layout is a presence flag, a count, then key-value
 * pairs, with ConfEquipmentStarLevelUpSerializer covering the values.
 */
using System.IO;

namespace CALTAVIA.Generated
{
public class ObjectDictionary_Int32_ConfEquipmentStarLevelUpSerializer : IConfigSerializer
{
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<int, ConfEquipmentStarLevelUp>)o); }
    public static ObjectDictionary<int, ConfEquipmentStarLevelUp> Read(BinaryReader o)
    {
        // Reading starts with the flag Write puts first. Example: a stream beginning with false
        // returns null after one byte, while true followed by 0 returns an empty dictionary.
        if (!o.ReadBoolean()) return null;
        ObjectDictionary<int, ConfEquipmentStarLevelUp> m = null;
        var l = o.ReadInt32();
        m = new ObjectDictionary<int, ConfEquipmentStarLevelUp>(l, Singleton<Int32EqualityComparer>.Instance);
        for (var i = 0; i < l; i++)
        {
            var k = o.ReadInt32();
            var n = ConfEquipmentStarLevelUpSerializer.Read(o);
            m.Add(k, n);
        }
        return m;
    }
    public static void Write(BinaryWriter o, ObjectDictionary<int, ConfEquipmentStarLevelUp> d)
    {
        o.Write(d != null);
        if (d == null) return;
        int l = d.Count;
        o.Write(l);
        foreach (var k in d.Keys)
        {
            o.Write(k);
            ConfEquipmentStarLevelUpSerializer.Write(o, d[k]);
        }
    }
}

}
