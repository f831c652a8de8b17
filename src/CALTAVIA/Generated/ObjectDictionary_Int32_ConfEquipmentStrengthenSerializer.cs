/*
 * Reads and writes an int-keyed ObjectDictionary of ConfEquipmentStrengthen values as a presence
 * flag, a count and key-value pairs. ConfEquipmentStrengthenSerializer encodes each value, and the
 * interface members delegate to the static Read and Write.
 */
using System.IO;

namespace CALTAVIA.Generated
{
public class ObjectDictionary_Int32_ConfEquipmentStrengthenSerializer : IConfigSerializer
{
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<int, ConfEquipmentStrengthen>)o); }
    public static ObjectDictionary<int, ConfEquipmentStrengthen> Read(BinaryReader o)
    {
        if (!o.ReadBoolean()) return null;
        ObjectDictionary<int, ConfEquipmentStrengthen> m = null;
        var l = o.ReadInt32();
        m = new ObjectDictionary<int, ConfEquipmentStrengthen>(l, Singleton<Int32EqualityComparer>.Instance);
        for (var i = 0; i < l; i++)
        {
            var k = o.ReadInt32();
            var n = ConfEquipmentStrengthenSerializer.Read(o);
            // Keys are added in stream order, one pair at a time. Each value is fully read before
            // the next key is taken from the stream.
            m.Add(k, n);
        }
        return m;
    }
    public static void Write(BinaryWriter o, ObjectDictionary<int, ConfEquipmentStrengthen> d)
    {
        o.Write(d != null);
        if (d == null) return;
        int l = d.Count;
        o.Write(l);
        foreach (var k in d.Keys)
        {
            o.Write(k);
            ConfEquipmentStrengthenSerializer.Write(o, d[k]);
        }
    }
}

}
