/*
 * Reads and writes ConfGrowAdvice: a presence flag, fight_power_level, the systems array of
 * ConfGrowAdviceSystem entries, and urgent_grow_ratio. The array sits between the two ints, so its
 * encoded length decides where urgent_grow_ratio is read from.
 */
using System.IO;
using CALTAVIA;

namespace CALTAVIA.Generated
{
public class ConfGrowAdviceSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(BinaryReader reader) {
        return Read(reader);
    }

    void IConfigSerializer.Write(BinaryWriter writer, object o) {
        Write(writer, (ConfGrowAdvice)o);
    }
    public static ConfGrowAdvice Read(BinaryReader o) {
        // A false flag returns null without calling the array reader.
        if (!o.ReadBoolean()) return null;
        var d = new ConfGrowAdvice();
        d.fight_power_level = o.ReadInt32();
        d.systems = ArrayConfGrowAdviceSystemSerializer.Read(o);
        d.urgent_grow_ratio = o.ReadInt32();
        return d;
    }

    public static void Write(BinaryWriter o, ConfGrowAdvice d) {
        o.Write(d != null);
        if (d == null) return;
        o.Write(d.fight_power_level);
        ArrayConfGrowAdviceSystemSerializer.Write(o, d.systems);
        o.Write(d.urgent_grow_ratio);
    }
}

}
