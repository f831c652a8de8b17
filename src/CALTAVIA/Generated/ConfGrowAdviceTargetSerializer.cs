/*
 * Reads and writes ConfGrowAdviceTarget: a presence flag, the bonuses array through
 * ArrayConfBonusSerializer, then fight_power_level, starAmount and target_fight_power as 4-byte
 * ints.
 */
using System.IO;
using CALTAVIA;

namespace CALTAVIA.Generated
{
public class ConfGrowAdviceTargetSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(BinaryReader reader) {
        return Read(reader);
    }

    void IConfigSerializer.Write(BinaryWriter writer, object o) {
        Write(writer, (ConfGrowAdviceTarget)o);
    }
    public static ConfGrowAdviceTarget Read(BinaryReader o) {
        if (!o.ReadBoolean()) return null;
        var d = new ConfGrowAdviceTarget();
        d.bonuses = ArrayConfBonusSerializer.Read(o);
        d.fight_power_level = o.ReadInt32();
        d.starAmount = o.ReadInt32();
        // The three ints follow the array back to back, so a present record ends 12 bytes after
        // the array's encoding.
        d.target_fight_power = o.ReadInt32();
        return d;
    }

    public static void Write(BinaryWriter o, ConfGrowAdviceTarget d) {
        o.Write(d != null);
        // A null target leaves only the false flag byte in the stream.
        if (d == null) return;
        ArrayConfBonusSerializer.Write(o, d.bonuses);
        o.Write(d.fight_power_level);
        o.Write(d.starAmount);
        o.Write(d.target_fight_power);
    }
}

}
