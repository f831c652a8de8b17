/*
 * Converts an int-keyed ObjectDictionary of ConfEquipmentSuit values to a binary form and back.
 * The form is a presence flag, an Int32 count, and each key followed by its value, with
 * ConfEquipmentSuitSerializer handling each value.
 */
using System.IO;

namespace CALTAVIA.Generated
{
public class ObjectDictionary_Int32_ConfEquipmentSuitSerializer : IConfigSerializer
{
    /// <summary>
    /// Returns null rather than a field list, since the dictionary is written as whole pairs with
    /// no named fields.
    /// </summary>
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<int, ConfEquipmentSuit>)o); }
    public static ObjectDictionary<int, ConfEquipmentSuit> Read(BinaryReader o)
    {
        if (!o.ReadBoolean()) return null;
        ObjectDictionary<int, ConfEquipmentSuit> m = null;
        var l = o.ReadInt32();
        m = new ObjectDictionary<int, ConfEquipmentSuit>(l, Singleton<Int32EqualityComparer>.Instance);
        for (var i = 0; i < l; i++)
        {
            var k = o.ReadInt32();
            var n = ConfEquipmentSuitSerializer.Read(o);
            m.Add(k, n);
        }
        return m;
    }
    public static void Write(BinaryWriter o, ObjectDictionary<int, ConfEquipmentSuit> d)
    {
        o.Write(d != null);
        if (d == null) return;
        int l = d.Count;
        o.Write(l);
        foreach (var k in d.Keys)
        {
            o.Write(k);
            ConfEquipmentSuitSerializer.Write(o, d[k]);
        }
    }
}

}
