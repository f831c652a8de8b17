/*
 * Turns an int-keyed ObjectDictionary of ConfEquipmentRefine values into a flag, count and
 * key-value byte sequence and parses it back. ConfEquipmentRefineSerializer handles each value,
 * and the IConfigSerializer members route to the static methods.
 */
using System.IO;

namespace CALTAVIA.Generated
{
public class ObjectDictionary_Int32_ConfEquipmentRefineSerializer : IConfigSerializer
{
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<int, ConfEquipmentRefine>)o); }
    public static ObjectDictionary<int, ConfEquipmentRefine> Read(BinaryReader o)
    {
        if (!o.ReadBoolean()) return null;
        ObjectDictionary<int, ConfEquipmentRefine> m = null;
        // This count is the number of pairs Write emitted. It both sizes the new dictionary and
        // bounds the loop, so a count of 0 yields an empty, non-null dictionary.
        var l = o.ReadInt32();
        m = new ObjectDictionary<int, ConfEquipmentRefine>(l, Singleton<Int32EqualityComparer>.Instance);
        for (var i = 0; i < l; i++)
        {
            var k = o.ReadInt32();
            var n = ConfEquipmentRefineSerializer.Read(o);
            m.Add(k, n);
        }
        return m;
    }
    public static void Write(BinaryWriter o, ObjectDictionary<int, ConfEquipmentRefine> d)
    {
        o.Write(d != null);
        if (d == null) return;
        int l = d.Count;
        o.Write(l);
        foreach (var k in d.Keys)
        {
            o.Write(k);
            ConfEquipmentRefineSerializer.Write(o, d[k]);
        }
    }
}

}
