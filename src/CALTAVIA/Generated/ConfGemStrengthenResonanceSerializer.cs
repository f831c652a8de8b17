/*
 * Reads and writes ConfGemStrengthenResonance as binary: a presence flag, id, the resonance_attrs
 * array, resonance_lv and strengthen_lv, in the same order on both sides.
 */
using System.IO;
using CALTAVIA;

namespace CALTAVIA.Generated
{
public class ConfGemStrengthenResonanceSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(BinaryReader reader) {
        return Read(reader);
    }

    void IConfigSerializer.Write(BinaryWriter writer, object o) {
        Write(writer, (ConfGemStrengthenResonance)o);
    }
    public static ConfGemStrengthenResonance Read(BinaryReader o) {
        if (!o.ReadBoolean()) return null;
        var d = new ConfGemStrengthenResonance();
        d.id = o.ReadInt32();
        d.resonance_attrs = ArrayConfCommonAttrSetPackSerializer.Read(o);
        // resonance_lv and strengthen_lv are adjacent ints after the array. Swapping them in only
        // one of Read or Write would exchange their values without any error.
        d.resonance_lv = o.ReadInt32();
        d.strengthen_lv = o.ReadInt32();
        return d;
    }

    public static void Write(BinaryWriter o, ConfGemStrengthenResonance d) {
        o.Write(d != null);
        if (d == null) return;
        o.Write(d.id);
        ArrayConfCommonAttrSetPackSerializer.Write(o, d.resonance_attrs);
        o.Write(d.resonance_lv);
        o.Write(d.strengthen_lv);
    }
}

}
