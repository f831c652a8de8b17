/*
 * Writes and reads an int-keyed ObjectDictionary of ConfEquipmentLotteryProbability values. The
 * format is a presence flag, an Int32 count, and then each key with its value, and the values are
 * delegated to ConfEquipmentLotteryProbabilitySerializer.
 */
using System.IO;

namespace CALTAVIA.Generated
{
public class ObjectDictionary_Int32_ConfEquipmentLotteryProbabilitySerializer : IConfigSerializer
{
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ObjectDictionary<int, ConfEquipmentLotteryProbability>)o); }
    public static ObjectDictionary<int, ConfEquipmentLotteryProbability> Read(BinaryReader o)
    {
        if (!o.ReadBoolean()) return null;
        ObjectDictionary<int, ConfEquipmentLotteryProbability> m = null;
        var l = o.ReadInt32();
        m = new ObjectDictionary<int, ConfEquipmentLotteryProbability>(l, Singleton<Int32EqualityComparer>.Instance);
        for (var i = 0; i < l; i++)
        {
            var k = o.ReadInt32();
            var n = ConfEquipmentLotteryProbabilitySerializer.Read(o);
            m.Add(k, n);
        }
        return m;
    }
    public static void Write(BinaryWriter o, ObjectDictionary<int, ConfEquipmentLotteryProbability> d)
    {
        // Example: a dictionary holding keys 3 and 7 writes true, then 2, then 3 and its value,
        // then 7 and its value. A null dictionary stops after writing false.
        o.Write(d != null);
        if (d == null) return;
        int l = d.Count;
        o.Write(l);
        foreach (var k in d.Keys)
        {
            o.Write(k);
            ConfEquipmentLotteryProbabilitySerializer.Write(o, d[k]);
        }
    }
}

}
