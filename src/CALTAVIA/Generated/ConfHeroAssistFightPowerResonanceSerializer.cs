/*
 * Serializes ConfHeroAssistFightPowerResonance: a presence flag, the attrs array through
 * ArrayConfCommonAttrSetPackSerializer, then fight_power and id as 4-byte ints.
 */
using System.IO;
using CALTAVIA;

namespace CALTAVIA.Generated
{
public class ConfHeroAssistFightPowerResonanceSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(BinaryReader reader) {
        return Read(reader);
    }

    void IConfigSerializer.Write(BinaryWriter writer, object o) {
        Write(writer, (ConfHeroAssistFightPowerResonance)o);
    }
    public static ConfHeroAssistFightPowerResonance Read(BinaryReader o) {
        if (!o.ReadBoolean()) return null;
        var d = new ConfHeroAssistFightPowerResonance();
        d.attrs = ArrayConfCommonAttrSetPackSerializer.Read(o);
        d.fight_power = o.ReadInt32();
        // id is read last, after fight_power, to match Write. The position of id differs between
        // record types, so this serializer must be paired only with its own data.
        d.id = o.ReadInt32();
        return d;
    }

    public static void Write(BinaryWriter o, ConfHeroAssistFightPowerResonance d) {
        o.Write(d != null);
        if (d == null) return;
        ArrayConfCommonAttrSetPackSerializer.Write(o, d.attrs);
        o.Write(d.fight_power);
        o.Write(d.id);
    }
}

}
