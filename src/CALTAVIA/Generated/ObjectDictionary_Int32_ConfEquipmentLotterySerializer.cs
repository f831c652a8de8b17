/*
 * Handles binary round-tripping of an int-keyed ObjectDictionary of ConfEquipmentLottery values.
 * The format is a presence flag, a count and key-value pairs, with ConfEquipmentLotterySerializer
 * covering each value.
 */
using System.IO;

namespace CALTAVIA.Generated
{
public class ObjectDictionary_Int32_ConfEquipmentLotterySerializer : IConfigSerializer
{
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<int, ConfEquipmentLottery>)o); }
    public static ObjectDictionary<int, ConfEquipmentLottery> Read(BinaryReader o)
    {
        if (!o.ReadBoolean()) return null;
        ObjectDictionary<int, ConfEquipmentLottery> m = null;
        var l = o.ReadInt32();
        m = new ObjectDictionary<int, ConfEquipmentLottery>(l, Singleton<Int32EqualityComparer>.Instance);
        for (var i = 0; i < l; i++)
        {
            var k = o.ReadInt32();
            var n = ConfEquipmentLotterySerializer.Read(o);
            m.Add(k, n);
        }
        return m;
    }
    public static void Write(BinaryWriter o, ObjectDictionary<int, ConfEquipmentLottery> d)
    {
        o.Write(d != null);
        if (d == null) return;
        int l = d.Count;
        o.Write(l);
        // Each key is written before its value, which is looked up with d[k]. Read relies on this
        // key-then-value order for every entry.
        foreach (var k in d.Keys)
        {
            o.Write(k);
            ConfEquipmentLotterySerializer.Write(o, d[k]);
        }
    }
}

}
