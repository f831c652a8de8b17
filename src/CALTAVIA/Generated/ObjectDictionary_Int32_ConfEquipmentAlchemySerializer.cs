/*
 * Encodes and decodes an int-keyed ObjectDictionary of ConfEquipmentAlchemy values as a presence
 * flag, an entry count and key-value pairs. Each value goes through
 * ConfEquipmentAlchemySerializer, and the interface methods delegate to the static pair.
 */
using System.IO;

namespace CALTAVIA.Generated
{
public class ObjectDictionary_Int32_ConfEquipmentAlchemySerializer : IConfigSerializer
{
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
    /// <summary>
    /// The cast throws InvalidCastException when o is some other non-null type. A null o passes the
    /// cast, and Write then emits a single false flag.
    /// </summary>
    void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<int, ConfEquipmentAlchemy>)o); }
    public static ObjectDictionary<int, ConfEquipmentAlchemy> Read(BinaryReader o)
    {
        if (!o.ReadBoolean()) return null;
        ObjectDictionary<int, ConfEquipmentAlchemy> m = null;
        var l = o.ReadInt32();
        m = new ObjectDictionary<int, ConfEquipmentAlchemy>(l, Singleton<Int32EqualityComparer>.Instance);
        for (var i = 0; i < l; i++)
        {
            var k = o.ReadInt32();
            var n = ConfEquipmentAlchemySerializer.Read(o);
            m.Add(k, n);
        }
        return m;
    }
    public static void Write(BinaryWriter o, ObjectDictionary<int, ConfEquipmentAlchemy> d)
    {
        o.Write(d != null);
        if (d == null) return;
        int l = d.Count;
        o.Write(l);
        foreach (var k in d.Keys)
        {
            o.Write(k);
            ConfEquipmentAlchemySerializer.Write(o, d[k]);
        }
    }
}

}
