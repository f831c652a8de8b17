/*
 * Converts ConfHeroAssistResonance to and from binary: a presence flag, id and need_hero_sum_lv as
 * 4-byte ints, then the resonance_attrs array through ArrayConfCommonAttrSetPackSerializer.
 */
using System.IO;
using CALTAVIA;

namespace CALTAVIA.Generated
{
public class ConfHeroAssistResonanceSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(BinaryReader reader) {
        return Read(reader);
    }

    void IConfigSerializer.Write(BinaryWriter writer, object o) {
        Write(writer, (ConfHeroAssistResonance)o);
    }
    public static ConfHeroAssistResonance Read(BinaryReader o) {
        if (!o.ReadBoolean()) return null;
        var d = new ConfHeroAssistResonance();
        d.id = o.ReadInt32();
        d.need_hero_sum_lv = o.ReadInt32();
        d.resonance_attrs = ArrayConfCommonAttrSetPackSerializer.Read(o);
        return d;
    }

    public static void Write(BinaryWriter o, ConfHeroAssistResonance d) {
        o.Write(d != null);
        if (d == null) return;
        o.Write(d.id);
        o.Write(d.need_hero_sum_lv);
        // The array is written last, so in a present record it starts 9 bytes in: one flag byte
        // plus two ints.
        ArrayConfCommonAttrSetPackSerializer.Write(o, d.resonance_attrs);
    }
}

}
